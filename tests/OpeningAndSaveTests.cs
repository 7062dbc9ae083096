/*
 * Tests the opening logo scene and the save component. Both store their data in PlayerPrefs, whose
 * file Scene.Reset points to through PLAYERPREFS_PATH. Reset with keepPrefs: true keeps that file
 * while statics return to their first values, which lets one test play a later run of the game.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class OpeningAndSaveTests
{
    static GameObject OpeningScene()
    {
        // The logo object carries both the logo script and the save script.
        return Scene.Make("Logo", typeof(GUITexture), typeof(Logo_Script), typeof(Save_Load_Game));
    }

    [Fact]
    public void OpeningScreenWithoutSaveWritesFreshSaveFadesLogoAndAsksForMainMenu()
    {
        Scene.Reset();
        var logo = OpeningScene();
        Host.Frame();
        Assert.Equal(800f, logo.guiTexture.pixelInset.width);
        // After the first frame the logo's alpha is 0.008.
        Assert.Equal(0.008f, logo.guiTexture.color.a, 4);
        float maxAlpha = 0, reachedHalf = -1, leftHalf = -1;
        // Tracks the logo's peak alpha and how long it stays at half alpha or above; RunUntil
        // allows 3000 frames by default.
        Assert.True(Scene.RunUntil(() =>
        {
            if (logo) maxAlpha = Math.Max(maxAlpha, logo.guiTexture.color.a);
            if (logo && reachedHalf < 0 && logo.guiTexture.color.a >= 0.5f) reachedHalf = Time.time;
            if (logo && reachedHalf >= 0 && leftHalf < 0 && logo.guiTexture.color.a < 0.5f) leftHalf = Time.time;
            return Host.LevelsLoaded.Count > 0;
        }));
        Assert.Equal(new[] { "MainMenu" }, Host.LevelsLoaded);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.InRange(maxAlpha, 0.5f, 0.51f);
        // The logo holds at half alpha for 2.5 to 2.6 s, and MainMenu loads between 5 and 5.5 s.
        Assert.InRange(leftHalf - reachedHalf, 2.5f, 2.6f);
        Assert.InRange(Time.time, 5f, 5.5f);
        // With no save present, these fresh values are written to prefs.
        Assert.Equal(100, PlayerPrefs.GetInt("Life"));
        Assert.Equal(50, PlayerPrefs.GetInt("Armor"));
        Assert.Equal(1, PlayerPrefs.GetInt("OpendLevel_Number"));
        Assert.Equal(120, PlayerPrefs.GetInt("AirAttackTime"));
    }

    [Fact]
    public void OpeningScreenKeepsASaveWithLifeLeft()
    {
        Scene.Reset();
        PlayerScript.Life = 40; PlayerScript.Armor = 7; PlayerScript.Medical = 50; PlayerScript.AllStars = 9;
        // i % 4 gives stage 3 three stars, which the test checks after the reload.
        for (int i = 1; i <= 10; i++) PlayerScript.LevelStars[i] = i % 4;
        Scene.Make("Saver", typeof(Save_Load_Game)).GetComponent<Save_Load_Game>().SaveData();
        // The prefs file is kept, so the opening scene finds the save made above.
        Scene.Reset(keepPrefs: true);
        var logo = OpeningScene();
        Host.Frame();
        Assert.Equal(40, PlayerScript.Life);
        Assert.Equal(40, PlayerPrefs.GetInt("Life"));
        Assert.Equal(9, PlayerScript.AllStars);
        Assert.Equal(3, PlayerScript.LevelStars[3]);
    }

    [Fact]
    public void SaveOutlivesTheRunAndLoadRestoresPlayerAndStars()
    {
        Scene.Reset();
        var save = Scene.Make("Saver", typeof(Save_Load_Game)).GetComponent<Save_Load_Game>();
        save.NewSaveData();
        PlayerScript.Life = 70; PlayerScript.Armor = 20; PlayerScript.Medical = 35; PlayerScript.AllStars = 12;
        PlayerScript.AllScore = 900; PlayerScript.MiniGun = 5; PlayerScript.RPGBulletsNumber = 6;
        PlayerScript.CannonBulletsNumber = 30; PlayerScript.AirAttackTime = 60; PlayerScript.OpendLevel_Number = 4;
        for (int i = 1; i <= 10; i++) PlayerScript.LevelStars[i] = i <= 3 ? i : 0;
        save.SaveData();
        var file = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
        // The prefs file holds one key=value line per entry.
        Assert.Contains("LevelStars3=3", File.ReadAllLines(file));

        Scene.Reset(keepPrefs: true);
        // Reset put Life back to its first value, 100, so the values below can only come from
        // LoadData.
        Assert.Equal(100, PlayerScript.Life);
        save.LoadData();
        Assert.Equal((70, 20, 35, 12, 900), (PlayerScript.Life, PlayerScript.Armor, PlayerScript.Medical, PlayerScript.AllStars, PlayerScript.AllScore));
        Assert.Equal((5, 6, 30, 60, 4), (PlayerScript.MiniGun, PlayerScript.RPGBulletsNumber, PlayerScript.CannonBulletsNumber, PlayerScript.AirAttackTime, PlayerScript.OpendLevel_Number));
        for (int i = 1; i <= 10; i++) Assert.Equal(i <= 3 ? i : 0, PlayerScript.LevelStars[i]);
    }
}
