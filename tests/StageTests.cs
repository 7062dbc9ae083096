// Each stage played from a save to its win, the rules the win rests on, and the buttons of a stage.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a stage through the StageScene helpers and plays it frame by frame. Play
/// prepares a stage from a save and runs it to the end of its score rows. Win adds the checks of a
/// won stage, and Saved rebuilds the scene to read the save back. Stage and LeftClick serve the
/// button test at the end.
/// </summary>
public class StageTests
{
    /// <summary>Builds stage n from a save (this stage's best, stars in all, stages open), presses OK and plays until the score rows are out.</summary>
    static StageScene.Play Play(int n, string spawners, int best, int allStars, int opened)
    {
        // The scene name carries the stage number, and the GamePlay found below must report that
        // same number as CurrentLevel.
        Scene.Reset("Stage_" + n);
        StageScene.Build(n, spawners);
        // The save holds this stage's best stars, the stars in all and the count of stages open.
        // Win and the replay test compare against these values after the play.
        StageScene.Save(n, best, allStars, opened);
        Host.Frames(100);
        // Before OK the stage must be paused, with the NewEnemy_Window up and no enemy spawned yet
        // under Enemys.
        Assert.True(GamePlay.StopGame && StageScene.Shown("NewEnemy_Window"));
        Assert.Equal(0, StageScene.Enemys.transform.childCount);
        Assert.Equal(n, ((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel);
        // PressOk starts the play. The StageScene.Play made next is what callers read Labels,
        // Waves, Rows and RowTimes from.
        StageScene.PressOk();
        var play = new StageScene.Play();
        // Until must report success before its limit, so a stage that never reaches its score
        // window fails here.
        Assert.True(play.Until(() => StageScene.Shown("Score_window"), 60000));
        // Rows appear about half a second apart. Once more than a second of game time has passed
        // since the last recorded row, no further row is coming and the row list is complete.
        Assert.True(play.Until(() => play.RowTimes.Count > 0 && Time.time > play.RowTimes.Last() + 1, 1000));
        return play;
    }

    /// <summary>Plays stage n to its win from a save with a best of 1 star and 10 stars in all; checks the rounds, what each made, the score rows and the save.</summary>
    static void Win(int n, string spawners, string rows, params string[] waves)
    {
        // A saved best of 1 and 10 stars in all make any win of two or more stars a new best.
        // Opened = n makes this the highest stage open.
        var play = Play(n, spawners, 1, 10, n);
        // For three rounds the labels must read 1/3, 2/3, 3/3, in that order.
        Assert.Equal(Enumerable.Range(1, waves.Length).Select(k => k + "/" + waves.Length), play.Labels);
        Assert.Equal(waves, play.Waves);
        int stars = StageScene.Player.Stars;
        // Only a star count above the saved best of 1 makes the save below change.
        Assert.True(stars > 1);
        // Only the first `stars` star images are checked. With 2 stars, Earned_Star1 and
        // Earned_Star2 must be shown.
        Assert.All(new[] { "Earned_Star1", "Earned_Star2", "Earned_Star3" }.Take(stars), s => Assert.True(StageScene.Shown(s)));
        // The best becomes the new star count, the total grows by the gain over the old best of 1,
        // and the next stage opens. For 3 stars on stage 4 that gives (3, 12, 5).
        Assert.Equal((stars, 10 + stars - 1, n + 1), ((int)PlayerScript.LevelStars[n], PlayerScript.AllStars, PlayerScript.OpendLevel_Number));
        // Stage 10 offers Finished_Game in place of Next_Level, while Repeat_Level is shown on
        // every stage.
        Assert.True(StageScene.Shown(n == 10 ? "Finished_Game" : "Next_Level") && StageScene.Shown("Repeat_Level"));
        // The score window ends half transparent.
        Assert.InRange(GameObject.Find("Score_window").guiTexture.color.a, 0.5f, 0.51f);
        // The rows come one by one, half a second apart; the last holds the stars.
        for (int i = 1; i < play.RowTimes.Count; i++) Assert.InRange(play.RowTimes[i] - play.RowTimes[i - 1], 0.49f, 0.53f);
        // Rows joins the row values with spaces, one value per row, and the last value must be the
        // star count.
        Assert.Equal(rows, play.Rows);
        Assert.EndsWith(" " + stars, rows);
        // The object after the last recorded row must be hidden. Through ?. and ?? false, a
        // missing object counts as hidden.
        Assert.False(GameObject.Find("Row_" + (play.RowTimes.Count + 1))?.guiTexture.enabled ?? false);
        // The same expected save is checked again after a fresh scene load.
        Saved(n, stars, 10 + stars - 1, n + 1);
    }

    /// <summary>The save outlives the stage: LoadData in a new scene sees the stage's best, the stars in all and the stages open.</summary>
    static void Saved(int n, int best, int allStars, int opened)
    {
        // keepPrefs keeps the stored save across the reset, so a fresh Save_Load_Game has the
        // stage's save to read.
        Scene.Reset(keepPrefs: true);
        Scene.Make("Saver", typeof(Save_Load_Game)).GetComponent<Save_Load_Game>().LoadData();
        Assert.Equal((best, allStars, opened), ((int)PlayerScript.LevelStars[n], PlayerScript.AllStars, PlayerScript.OpendLevel_Number));
    }

    /// <summary>
    /// These spawner object names for stage 1 are shared by its win test, the replay test and the
    /// test on the last Enemys child.
    /// </summary>
    const string Stage1 = "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Stars_1 Aids_1";

    // Rows: soldiers, cars, stars (soldiers and tanks are plain objects here and count no kill; carriers die by their own script).
    [Fact]
    public void Stage1WinsAfterThreeRounds() => Win(1, Stage1, "0 7 3",
        "1/3: Car 2 (8), Soilder 5, Star 1",
        "2/3: Aid 1, Car 2 (7), Soilder 9, Star 1",
        "3/3: Car 3 (13), Soilder 10, Star 1");

    // Rows: soldiers, cars, aircraft, stars.
    [Fact]
    public void Stage2WinsAfterFiveRounds() => Win(2, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Stars_1 Aids_1", "0 30 0 3",
        "1/5: Car 4 (13), Helecopter 1, Soilder 11, Star 1",
        "2/5: Aid 1, Car 4 (18), Helecopter 2, Soilder 10",
        "3/5: Car 5 (19), Helecopter 3, Soilder 20, Star 1",
        "4/5: Car 11 (37), Helecopter 6, Soilder 29",
        "5/5: Aid 1, Car 6 (18), Helecopter 6, Soilder 20, Star 1");

    // Rows: soldiers, aircraft, stars. The car and soldier-helicopter spawners are only checked.
    [Fact]
    public void Stage3WinsAfterFiveRounds() => Win(3, "Soilders_1 Soilders_2 Soilders_3 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopters_3 Helecopter_Soilders_1 Helecopter_Soilders_2 Stars_1 Aids_1", "0 0 3",
        "1/5: Soilder 8, Star 1",
        "2/5: Helecopter 2, Soilder 15",
        "3/5: Aid 1, Helecopter 4, Soilder 21, Star 1",
        "4/5: Helecopter 6, Soilder 22",
        "5/5: Aid 1, Helecopter 12, Soilder 24, Star 1");

    // Rows: soldiers, cars, aircraft, stars.
    [Fact]
    public void Stage4WinsAfterFiveRounds() => Win(4, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopter_Soilders_1 Helecopter_Soilders_2 Stars_1 Aids_1", "0 44 23 3",
        "1/5: Car 9 (38), Helecopter 5, Plane 4 (16)",
        "2/5: Aid 1, Car 10 (50), Helecopter 5, Plane 4 (14), Star 1",
        "3/5: Car 7 (32), Helecopter 4, Plane 4 (20), Soilder 16",
        "4/5: Car 9 (44), Helecopter 6, Plane 6 (30), Soilder 13, Star 1",
        "5/5: Aid 1, Car 9 (36), Helecopter 5, Plane 5 (20), Soilder 26, Star 1");

    // Rows: soldiers, cars, aircraft, tanks, stars.
    [Fact]
    public void Stage5WinsAfterSixRounds() => Win(5, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopter_Soilders_1 Helecopter_Soilders_2 Tanks_1 Tanks_2 Stars_1 Aids_1", "0 37 30 0 3",
        "1/6: Car 4 (12), Helecopter 3, Star 1, Tank 6",
        "2/6: Car 4 (12), Helecopter 3, Plane 4 (12), Tank 6",
        "3/6: Aid 1, Car 3 (9), Helecopter 4, Plane 4 (12), Soilder 5, Star 1, Tank 6",
        "4/6: Car 8 (24), Helecopter 5, Plane 8 (24), Soilder 12, Tank 8",
        "5/6: Car 10 (30), Helecopter 5, Plane 8 (24), Soilder 16, Tank 9",
        "6/6: Aid 1, Car 8 (24), Helecopter 9, Plane 6 (18), Soilder 26, Star 1, Tank 7");

    // Rows: soldiers, tanks, aircraft, boats, stars. Boats bring tanks.
    [Fact]
    public void Stage6WinsAfterSixRounds() => Win(6, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopter_Soilders_1 Helecopter_Soilders_2 Tanks_1 Tanks_2 Boat_1 Boat_2 Boat_3 Stars_1 Aids_1", "0 0 19 98 3",
        "1/6: Boat 14 (14), Helecopter 3",
        "2/6: Boat 13 (13), Helecopter 8, Star 1",
        "3/6: Boat 14 (14), Helecopter 8, Plane 3 (9)",
        "4/6: Aid 1, Boat 18 (18), Helecopter 10, Plane 4 (20), Star 1",
        "5/6: Boat 21 (21), Helecopter 10, Plane 5 (20)",
        "6/6: Aid 1, Boat 18 (18), Helecopter 8, Plane 7 (28), Star 1");

    // Rows: soldiers, cars, tanks, aircraft, stars. All four rounds play (Start used to skip to the last).
    [Fact]
    public void Stage7WinsAfterFourRounds() => Win(7, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopter_Soilders_1 Helecopter_Soilders_2 Tanks_1 Tanks_2 Stars_1 Aids_1", "0 34 0 0 3",
        "1/4: Car 8 (24), Helecopter 6, Soilder 22, Tank 6",
        "2/4: Aid 1, Car 8 (40), Helecopter 6, Soilder 13, Star 1, Tank 3",
        "3/4: Aid 1, Car 6 (30), Helecopter 5, Soilder 14, Star 1, Tank 5",
        "4/4: Car 12 (60), Helecopter 8, Soilder 20, Star 1, Tank 5");

    // Rows: soldiers, tanks, aircraft, ships, boats, stars.
    [Fact]
    public void Stage8WinsAfterSixRounds() => Win(8, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopter_Soilders_1 Helecopter_Soilders_2 Boat_1 Boat_2 Boat_3 Ship_1 Ship_2 Ship_3 Ship_4 Ship_5 Ship_6 Stars_1 Aids_1", "0 0 5 0 40 3",
        "1/6: Ship 12",
        "2/6: Boat 6 (6), Ship 12, Star 1",
        "3/6: Boat 9 (9), Helecopter 3, Ship 12",
        "4/6: Aid 1, Boat 10 (10), Helecopter 6, Ship 12, Star 1",
        "5/6: Aid 1, Boat 6 (6), Helecopter 8, Plane 2 (6), Ship 7",
        "6/6: Aid 1, Boat 9 (9), Helecopter 10, Plane 3 (9), Ship 10, Star 1");

    // Rows: soldiers, cars, aircraft, tanks, stars.
    [Fact]
    public void Stage9WinsAfterFiveRounds() => Win(9, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopters_3 Helecopter_Soilders_1 Helecopter_Soilders_2 Tanks_1 Tanks_2 Tanks_3 Stars_1 Aids_1", "0 29 21 0 3",
        "1/5: Car 2 (6), Helecopter 5, Plane 2 (6), Star 1, Tank 6",
        "2/5: Car 4 (16), Helecopter 7, Plane 3 (11), Tank 8",
        "3/5: Aid 1, Car 6 (30), Helecopter 11, Plane 4 (20), Soilder 10, Star 1, Tank 12",
        "4/5: Car 8 (24), Helecopter 12, Plane 6 (18), Soilder 10, Tank 8",
        "5/5: Car 9 (36), Helecopter 12, Plane 6 (30), Soilder 14, Star 1, Tank 11");

    // Rows: soldiers, cars, aircraft, tanks, ships, stars. The last stage opens "stage 11" and shows Finished_Game.
    [Fact]
    public void Stage10WinsAfterSevenRounds() => Win(10, "Soilders_1 Soilders_2 Car_Soilders_1 Car_Soilders_2 Helecopters_1 Helecopters_2 Helecopters_3 Helecopter_Soilders_1 Helecopter_Soilders_2 Tanks_1 Tanks_2 Tanks_3 Ship_1 Ship_2 Ship_3 Ship_4 Stars_1 Aids_1", "0 38 30 0 0 3",
        "1/7: Car 2 (6), Helecopter 3, Plane 2 (6), Ship 4, Soilder 6, Star 1, Tank 3",
        "2/7: Aid 1, Car 2 (6), Helecopter 3, Plane 2 (6), Ship 4, Soilder 10, Tank 3",
        "3/7: Car 4 (12), Helecopter 6, Plane 3 (9), Ship 5, Soilder 10, Star 1, Tank 6",
        "4/7: Aid 1, Car 6 (18), Helecopter 9, Plane 4 (12), Ship 4, Soilder 10, Tank 6",
        "5/7: Car 6 (18), Helecopter 11, Plane 6 (18), Ship 6, Soilder 14, Tank 9",
        "6/7: Aid 2, Car 8 (24), Helecopter 12, Plane 6 (18), Ship 5, Soilder 10, Star 1, Tank 10",
        "7/7: Car 10 (30), Helecopter 12, Plane 7 (21), Ship 6, Soilder 14, Tank 9");

    /// <summary>
    /// Stage 1 is replayed on a save with a best of 5, 20 stars in all and 6 stages open. The play
    /// earns only 3 stars, so all three values must stay as saved rather than the open count
    /// dropping to 2.
    /// </summary>
    [Fact]
    public void ReplayWithFewerStarsThanTheBestAddsNothingAndKeepsLaterStagesOpen()
    {
        Play(1, Stage1, 5, 20, 6);
        // The play must earn 3 stars, below the saved best of 5.
        Assert.Equal(3, StageScene.Player.Stars);
        Assert.Equal((5, 20, 6), ((int)PlayerScript.LevelStars[1], PlayerScript.AllStars, PlayerScript.OpendLevel_Number));
        Saved(1, 5, 20, 6);
    }

    /// <summary>
    /// Round 1 of stage 1 spawns 5 soldiers and 2 cars. One of them is kept alive through
    /// play.Keep, and the label must stay on 1/3 while it remains.
    /// </summary>
    [Fact]
    public void RoundDoesNotEndWhileEnemysStillHasAChild()
    {
        Scene.Reset("Stage_1");
        StageScene.Build(1, Stage1);
        // This is a fresh save with nothing earned and only stage 1 open. OK is pressed at once,
        // with no frames run before it.
        StageScene.Save(1, 0, 0, 1);
        StageScene.PressOk();
        var play = new StageScene.Play();
        GameObject kept = null;
        // ??= stores the first GameObject that Keep is handed, so Keep answers true for that
        // object only and false for every other.
        play.Keep = g => (kept ??= g) == g;
        var soldiers = GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>();
        var cars = GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>();
        // The counts 5 and 2 match round 1's Soilder 5 and Car 2 in the stage 1 win. The wait ends
        // when exactly one enemy is left under Enemys.
        Assert.True(play.Until(() => soldiers.CreatedNumber == 5 && cars.CreatedNumber == 2 && StageScene.Enemys.transform.childCount == 1, 5000));
        // Unity's bool conversion fails this check if kept is null or destroyed.
        Assert.True(kept);
        // The predicate never holds, so this only runs the play out to its limit, and the result
        // is ignored.
        play.Until(() => false, 1000);
        Assert.Equal("1/3", StageScene.Label);
        // The one child left under Enemys must be the kept object.
        Assert.Equal(new[] { kept.transform }, Enumerable.Range(0, StageScene.Enemys.transform.childCount).Select(StageScene.Enemys.transform.GetChild));
        play.Keep = g => false;
        // Once Keep gives false for every object, round 2 must begin within a limit of 80.
        Assert.True(play.Until(() => StageScene.Label == "2/3", 80));
    }

    /// <summary>Stage n as it stands after Start, waiting for OK.</summary>
    static void Stage(int n)
    {
        Scene.Reset("Stage_" + n);
        // Only the Soilders_1 spawner is built, and opened = n keeps stage n open.
        StageScene.Build(n, "Soilders_1");
        StageScene.Save(n, 0, 0, n);
        // A single frame brings the stage to its state after Start.
        Host.Frame();
    }

    /// <summary>
    /// Holds button 0 down for one frame and up for the next, so the press and the release each
    /// fall in a frame of their own.
    /// </summary>
    static void LeftClick() { Host.MouseButton(0, true); Host.Frame(); Host.MouseButton(0, false); Host.Frame(); }

    [Fact]
    public void StageButtonsResumeLoadTheirScenesAndFinishTheGameButNotWhileTheMenuIsShown()
    {
        Stage(3);
        // With the GamePlayMenu shown, every stage button click below must be ignored.
        GameObject.Find("GamePlayMenu").guiTexture.enabled = true;
        foreach (var b in "OK_btn Next_Level Upgrade_Level Upgrade_Level_Died Repeat_Level Repeat_Level_Died Finished_Game".Split(' '))
            Scene.Click(GameObject.Find(b));
        Host.Frames(20);
        Assert.True(GamePlay.StopGame && StageScene.Shown("NewEnemy_Window") && StageScene.Shown("OK_btn") && !StageScene.Shown("LastScreen"));
        // No button may load a level while the menu is up.
        Assert.Empty(Host.LevelsLoaded);

        GameObject.Find("GamePlayMenu").guiTexture.enabled = false;
        // With the menu hidden, OK takes effect.
        Scene.Click(GameObject.Find("OK_btn"));
        float released = Time.time;
        // The click at once hides the enemy window, its image, the OK button and the menu cursor,
        // and shows Cursor_Pointer. The game still stays stopped at this point.
        Assert.All("NewEnemy_Window Image_Window OK_btn MouseCursor".Split(' '), w => Assert.False(StageScene.Shown(w)));
        Assert.True(StageScene.Shown("Cursor_Pointer") && GamePlay.StopGame);
        // Play resumes about 0.2 seconds of game time after the click, measured from released, and
        // the cursor is then locked.
        Assert.True(Scene.RunUntil(() => !GamePlay.StopGame, 20));
        Assert.InRange(Time.time - released, 0.199f, 0.21f);
        Assert.True(Screen.lockCursor);

        // Each button gets a fresh stage 3, so Next_Level leads to Stage_4 and both Repeat buttons
        // reload Stage_3.
        foreach (var (button, level) in new[] { ("Next_Level", "Stage_4"), ("Upgrade_Level", "Levels_Upgrade"), ("Upgrade_Level_Died", "Levels_Upgrade"), ("Repeat_Level", "Stage_3"), ("Repeat_Level_Died", "Stage_3") })
        {
            Stage(3);
            // The air attack state is set by hand: the flag on, the target shown and the progress
            // bar 10 high.
            PlayerScript.AirAttackStart = true;
            var target = GameObject.Find("Attack_Target").renderer;
            target.enabled = true;
            var bar = GameObject.Find("ActiveProgress").guiTexture;
            bar.pixelInset = new Rect(0, 0, 10, 10);
            Scene.Click(GameObject.Find(button));
            // Only the Repeat buttons reset all three: flag off, target hidden and bar height 75.
            // After the other buttons, at least one of the three stays as set here.
            Assert.Equal(button.StartsWith("Repeat"), !PlayerScript.AirAttackStart && !target.enabled && bar.pixelInset.height == 75);
            // The level load is seen only after a frame runs, and exactly one level is loaded.
            Host.Frame();
            Assert.Equal(new[] { level }, Host.LevelsLoaded);
        }

        // Stage 10 is the stage that holds Finished_Game.
        Stage(10);
        Scene.Click(GameObject.Find("Finished_Game"));
        float finished = Time.time;
        // The last screen starts at alpha 0, with its own audio playing and the level music
        // stopped.
        Assert.True(StageScene.Shown("LastScreen") && GameObject.Find("LastScreen").audio.isPlaying && !GameObject.Find("Music_Level").audio.isPlaying);
        Assert.Equal(0f, GameObject.Find("LastScreen").guiTexture.color.a);
        // Clicks made at once and at 2.9 seconds load nothing. By 2.9 seconds the screen has faded
        // up to about half.
        LeftClick();
        Assert.True(Scene.RunUntil(() => Time.time >= finished + 2.9f));
        LeftClick();
        Assert.InRange(GameObject.Find("LastScreen").guiTexture.color.a, 0.5f, 0.51f);
        // Past 3.1 seconds, time alone has loaded nothing, and only the next click loads MainMenu.
        Assert.True(Scene.RunUntil(() => Time.time >= finished + 3.1f));
        Assert.Empty(Host.LevelsLoaded);
        LeftClick();
        Assert.Equal(new[] { "MainMenu" }, Host.LevelsLoaded);
    }
}
