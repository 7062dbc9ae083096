/*
 * Drives the Levels_Upgrade screen on a save written beforehand. StartOnSave writes the save
 * through Save_Load_Game into the prefs and resets the scene while keeping them. BuildScene then
 * creates the GUI objects that the upgrade scripts look up by name. Each category gets three tiles
 * whose star cost is the tier number and whose value comes from Values, plus an L0 child showing
 * the current value. Tests click tiles and buttons through Scene.Click and check both the shown
 * texts and the PlayerScript statics.
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
    /// <summary>
    /// Two 1x1 textures compared by reference: a tile showing Down is bought, and one showing Up is
    /// not.
    /// </summary>
    static readonly Texture2D Up = new Texture2D(1, 1), Down = new Texture2D(1, 1);

    // Tier values L1..L3 per category; a tier costs its number in stars. Plane's time falls as it improves.
    static readonly Dictionary<string, int[]> Values = new Dictionary<string, int[]>
    {
        ["Life"] = new[] { 150, 200, 250 }, ["Shield"] = new[] { 75, 100, 150 }, ["Medical"] = new[] { 35, 50, 75 },
        ["MiniGun"] = new[] { 4, 5, 6 }, ["Plane"] = new[] { 100, 80, 60 }, ["RPG"] = new[] { 5, 7, 10 },
        ["CannonCount"] = new[] { 30, 40, 50 },
    };

    /// <summary>Writes a fresh save with Save_Load_Game, changed by edit, then builds "Levels_Upgrade" on it and runs its first frame.</summary>
    static void StartOnSave(Action edit)
    {
        Scene.Reset();
        var save = Scene.Make("Saver", typeof(Save_Load_Game)).GetComponent<Save_Load_Game>();
        // NewSaveData followed by LoadData fills the PlayerScript statics from a fresh save. Edit
        // then changes only the fields it sets, and SaveData writes all of them back.
        save.NewSaveData();
        save.LoadData();
        edit();
        save.SaveData();
        // keepPrefs keeps the save just written, and the frame after BuildScene lets the scripts
        // set up the screen from it.
        Scene.Reset("Levels_Upgrade", keepPrefs: true);
        BuildScene();
        Host.Frame();
    }

    static void BuildScene()
    {
        // The same object carries Save_Load_Game, on which the first test calls LoadData after
        // saving.
        Scene.Make("GUI_Upgrade", typeof(Upgrades_Manager), typeof(Save_Load_Game));
        foreach (var name in new[] { "MainMenu_Background", "Upgrade_Background", "Upgrade_Color", "MouseCursor", "StagesImage", "Loading_Screen" })
            Scene.Make(name, typeof(GUITexture));
        GameObject.Find("Loading_Screen").guiTexture.enabled = false;
        var hint = Scene.Make("Hints_window", typeof(GUITexture)).guiTexture;
        hint.enabled = false;
        // The hint starts hidden and fully transparent, so its fade-in on hover can be measured.
        hint.color = new Color(0.5f, 0.5f, 0.5f, 0);
        Scene.Make("StarsCount", typeof(GUIText));
        var windows = Scene.Make("Windows");
        // Upgrade_Window and Sages_Levels both sit under Windows, whose x position WindowsX reads
        // to follow the slide between them.
        var upgrades = Scene.Make("Upgrade_Window", windows);
        foreach (var kv in Values)
        {
            var cat = Scene.Make(kv.Key, upgrades);
            // The L0 child holds only a Value text, which Shown reads as the category's current
            // value.
            Scene.Make("Value", Scene.Make(kv.Key + "_L0", cat), typeof(GUIText));
            for (int n = 1; n <= 3; n++)
            {
                var tile = Scene.Make(kv.Key + "_L" + n, cat, typeof(GUITexture), typeof(Upgrade_Itemes));
                tile.guiTexture.texture = Up;
                var item = tile.GetComponent<Upgrade_Itemes>();
                // Tier n costs n stars. Life_L2, for example, gets Stars 2 and ItemValue 200.
                item.ButtonUp = Up; item.ButtonDown = Down; item.Stars = n; item.ItemValue = kv.Value[n - 1];
                Scene.Make("Stars", tile, typeof(GUITexture));
                Scene.Make("Value", tile, typeof(GUIText));
            }
        }
        var stages = Scene.Make("Sages_Levels", windows);
        for (int n = 1; n <= 10; n++)
            Scene.Make("Stage_" + n, stages, typeof(GUITexture), typeof(Stages_Buttons)).GetComponent<Stages_Buttons>().LevelNum = n;
        // The three level stars start unlit.
        for (int n = 1; n <= 3; n++) Scene.Make("Level_star_" + n, typeof(GUITexture)).guiTexture.enabled = false;
        foreach (var name in new[] { "Save_Btn", "Open_Upgrade_Btn", "Back_MainMenu_Btn" })
            Scene.Make(name, typeof(GUITexture), typeof(Buttons_Menu_Upgrade));
    }

    static GameObject Tile(string cat, int n) => GameObject.Find(cat + "_L" + n);
    static string Shown(string cat) => GameObject.Find(cat + "_L0").transform.Find("Value").guiText.text;
    static float WindowsX => GameObject.Find("Windows").transform.position.x;

    /// <summary>Presses the Open_Upgrade_Btn and runs the slide to the upgrade window.</summary>
    static void OpenUpgrades()
    {
        Scene.Click(GameObject.Find("Open_Upgrade_Btn"));
        // The slide must end at x = -1 within a limit of 100.
        Assert.True(Scene.RunUntil(() => WindowsX == -1f, 100));
    }

    [Fact]
    public void UpgradeScreenShowsSaveBuysRefundsSavesAndGoesBack()
    {
        // The save gives four stars to spend and opens stages 1 to 3.
        StartOnSave(() => { PlayerScript.AllStars = 4; PlayerScript.OpendLevel_Number = 3; });
        // With nothing bought, the categories show their base values, such as 100 life, 25+
        // medical and 120sec plane.
        Assert.Equal(("100", "50", "25+", "120sec", "3", "20"), (Shown("Life"), Shown("Shield"), Shown("Medical"), Shown("Plane"), Shown("RPG"), Shown("CannonCount")));
        Assert.Equal("4", GameObject.Find("StarsCount").guiText.text);
        Assert.Equal("150", Tile("Life", 1).transform.Find("Value").guiText.text);
        Assert.Equal(new Rect(0, 0, 800, 600), GameObject.Find("MainMenu_Background").guiTexture.pixelInset);
        for (int n = 1; n <= 10; n++)
        {
            var stage = GameObject.Find("Stage_" + n);
            // Open stages show at alpha 0.5 and are enabled, while closed ones show at 0.25 and
            // are disabled.
            Assert.Equal(n <= 3 ? 0.5f : 0.25f, stage.guiTexture.color.a);
            Assert.Equal(n <= 3, stage.GetComponent<Stages_Buttons>().Enabled);
        }
        Assert.False(Screen.showCursor);
        Host.MousePosition(100, 200);
        Host.Frame();
        // The drawn cursor follows the mouse with an offset of (8, 2), so a mouse at (100, 200)
        // puts it at (108, 202).
        Assert.Equal((108f, 202f), (GameObject.Find("MouseCursor").guiTexture.pixelInset.x, GameObject.Find("MouseCursor").guiTexture.pixelInset.y));

        Scene.Click(GameObject.Find("Open_Upgrade_Btn"));
        Host.Frame();
        // One frame into the slide, x has moved only a few hundredths toward -1.
        Assert.InRange(WindowsX, -0.05f, -0.02f);
        Assert.True(Scene.RunUntil(() => WindowsX == -1f, 100));

        var life1 = Tile("Life", 1);
        life1.SendMessage("OnMouseEnter");
        var hint = GameObject.Find("Hints_window").guiTexture;
        Assert.True(hint.enabled);
        Assert.Equal("Hint_life", hint.texture.name);
        // Fifteen hovered frames raise the hint's alpha to about 0.5.
        for (int i = 0; i < 15; i++) { life1.SendMessage("OnMouseOver"); Host.Frame(); }
        Assert.InRange(hint.color.a, 0.5f, 0.55f);

        // Buying Life tier 1 spends 1 star (4 to 3), sets Life to 150 and shows the tile as Down.
        Scene.Click(life1);
        Assert.Equal((3, 150, Down), (PlayerScript.AllStars, PlayerScript.Life, life1.guiTexture.texture));
        Assert.Equal(("150", "3"), (Shown("Life"), GameObject.Find("StarsCount").guiText.text));
        // A second click on the same tier refunds it, so stars go back to 4 and Life back to its
        // base of 100.
        Scene.Click(life1);
        Assert.Equal((4, 100, Up), (PlayerScript.AllStars, PlayerScript.Life, life1.guiTexture.texture));
        Assert.Equal(("100", "4"), (Shown("Life"), GameObject.Find("StarsCount").guiText.text));
        // Plane tier 1 lowers the time from 120 to 100 seconds for 1 star.
        Scene.Click(Tile("Plane", 1));
        Assert.Equal(("100sec", "3"), (Shown("Plane"), GameObject.Find("StarsCount").guiText.text));

        Scene.Click(GameObject.Find("Save_Btn"));
        Assert.True(Scene.RunUntil(() => WindowsX == 0f, 100));
        // The statics are zeroed, so only LoadData can bring back 100 and 3 from what the save
        // button wrote.
        PlayerScript.AirAttackTime = 0; PlayerScript.AllStars = 0;
        GameObject.Find("GUI_Upgrade").GetComponent<Save_Load_Game>().LoadData();
        Assert.Equal((100, 3), (PlayerScript.AirAttackTime, PlayerScript.AllStars));

        Scene.Click(GameObject.Find("Back_MainMenu_Btn"));
        Host.Frame();
        Assert.Equal(new[] { "MainMenu" }, Host.LevelsLoaded);
    }

    [Fact]
    public void StageSelectShowsStarsAndPreviewAndLoadsOnlyAnEnabledStage()
    {
        // Stage 1 holds 2 stars and stage 2 holds 3, with two stages open.
        StartOnSave(() => { PlayerScript.OpendLevel_Number = 2; PlayerScript.LevelStars[1] = 2; PlayerScript.LevelStars[2] = 3; });
        bool Lit(int n) => GameObject.Find("Level_star_" + n).guiTexture.enabled;
        // Before any hover two stars are lit, which is stage 1's count.
        Assert.Equal((true, true, false), (Lit(1), Lit(2), Lit(3)));

        var stage2 = GameObject.Find("Stage_2");
        stage2.SendMessage("OnMouseEnter");
        // Hovering stage 2 lights all three of its stars and shows its preview, Image_2.
        Assert.Equal((true, true, true), (Lit(1), Lit(2), Lit(3)));
        Assert.Equal("Image_2", GameObject.Find("StagesImage").guiTexture.texture.name);

        var locked = GameObject.Find("Stage_5");
        locked.SendMessage("OnMouseEnter");
        // A closed stage leaves the preview on Image_2, and clicking it neither loads a level nor
        // shows the loading screen.
        Assert.Equal("Image_2", GameObject.Find("StagesImage").guiTexture.texture.name);
        Scene.Click(locked);
        Host.Frames(40);
        Assert.Empty(Host.LevelsLoaded);
        Assert.False(GameObject.Find("Loading_Screen").guiTexture.enabled);

        Scene.Click(stage2);
        var loading = GameObject.Find("Loading_Screen").guiTexture;
        Assert.True(loading.enabled);
        // The loading screen covers 800x600 starting from alpha 0. Ten frames bring it near 0.25,
        // and the level loads only within the next 15.
        Assert.Equal((800f, 600f, 0f), (loading.pixelInset.width, loading.pixelInset.height, loading.color.a));
        Host.Frames(10);
        Assert.InRange(loading.color.a, 0.24f, 0.26f);
        Assert.Empty(Host.LevelsLoaded);
        Assert.True(Scene.RunUntil(() => Host.LevelsLoaded.Count > 0, 15));
        Assert.Equal(new[] { "Stage_2" }, Host.LevelsLoaded);
    }

    [Fact]
    public void BuyingFollowsTierOrderAndNeverGoesBelowZeroStars()
    {
        StartOnSave(() => PlayerScript.AllStars = 3);
        OpenUpgrades();
        // Tiers 2 and 3 cannot be bought before tier 1, so these clicks change nothing.
        Scene.Click(Tile("Life", 2));
        Scene.Click(Tile("Life", 3));
        Assert.Equal((3, 100, Up, Up), (PlayerScript.AllStars, PlayerScript.Life, Tile("Life", 2).guiTexture.texture, Tile("Life", 3).guiTexture.texture));
        Scene.Click(Tile("Life", 1));
        Scene.Click(Tile("Life", 2));
        // Tier 1 (1 star) and then tier 2 (2 stars) spend all 3 stars and set Life to 200.
        Assert.Equal((0, 200, Down), (PlayerScript.AllStars, PlayerScript.Life, Tile("Life", 2).guiTexture.texture));
        Scene.Click(Tile("Life", 3));
        Scene.Click(Tile("Shield", 1));
        // With 0 stars, tier 3 and Shield tier 1 are both refused, and Armor stays at its base of
        // 50.
        Assert.Equal((0, 200, 50), (PlayerScript.AllStars, PlayerScript.Life, PlayerScript.Armor));
        Assert.Equal((Up, Up), (Tile("Life", 3).guiTexture.texture, Tile("Shield", 1).guiTexture.texture));
    }

    [Fact]
    public void RefundsGoFromTheHighestBoughtTierDown()
    {
        StartOnSave(() => PlayerScript.AllStars = 6);
        OpenUpgrades();
        // Six stars pay exactly for tiers 1, 2 and 3 (1 + 2 + 3).
        for (int n = 1; n <= 3; n++) Scene.Click(Tile("Medical", n));
        Assert.Equal((0, 75, "75+"), (PlayerScript.AllStars, PlayerScript.Medical, Shown("Medical")));
        // Tiers below the highest bought tier cannot be refunded.
        Scene.Click(Tile("Medical", 1));
        Scene.Click(Tile("Medical", 2));
        Assert.Equal((0, 75), (PlayerScript.AllStars, PlayerScript.Medical));
        // Refunds then step down. Tier 3 returns 3 stars and leaves tier 2's 50, tier 2 returns 2
        // and leaves tier 1's 35, and tier 1 returns the last star and the base of 25.
        Scene.Click(Tile("Medical", 3));
        Assert.Equal((3, 50), (PlayerScript.AllStars, PlayerScript.Medical));
        Scene.Click(Tile("Medical", 2));
        Assert.Equal((5, 35), (PlayerScript.AllStars, PlayerScript.Medical));
        Scene.Click(Tile("Medical", 1));
        Assert.Equal((6, 25, "25+"), (PlayerScript.AllStars, PlayerScript.Medical, Shown("Medical")));
    }

    [Fact]
    public void LoadValuesMarksOwnedTiersAndPlaneCountsLowerTimesAsBetter()
    {
        // Plane time 80 and Life 200 are both tier 2 values, so tiers 1 and 2 of each must load as
        // owned. For Plane, the lower time counts as the higher tier.
        StartOnSave(() => { PlayerScript.AirAttackTime = 80; PlayerScript.Life = 200; PlayerScript.AllStars = 3; });
        OpenUpgrades();
        foreach (var cat in new[] { "Plane", "Life" })
            for (int n = 1; n <= 3; n++)
            {
                // Owned tiers show Down and report Enabled, while tier 3 shows Up and reports not
                // Enabled.
                Assert.Equal(n <= 2 ? Down : Up, Tile(cat, n).guiTexture.texture);
                Assert.Equal(n <= 2, Tile(cat, n).GetComponent<Upgrade_Itemes>().Enabled);
            }
        Assert.Equal(Up, Tile("Shield", 1).guiTexture.texture);
        // A click on Plane tier 2 changes nothing here: time, stars and texture all stay as
        // loaded.
        Scene.Click(Tile("Plane", 2));
        Assert.Equal((80, 3, Down), (PlayerScript.AirAttackTime, PlayerScript.AllStars, Tile("Plane", 2).guiTexture.texture));
        // Tier 3 then costs all 3 stars and sets the time to 60.
        Scene.Click(Tile("Plane", 3));
        Assert.Equal((60, 0, "60sec"), (PlayerScript.AirAttackTime, PlayerScript.AllStars, Shown("Plane")));
    }
}
