/*
 * Drives three menus through built scene objects and simulated input: the shooting main menu, the
 * MenuItemNew button menu and a stage's pause menu with its confirm dialogs. The checks cover what
 * each screen shows, which level loads and when the game quits. Gui builds single GUI objects.
 * ShootingMenu and PauseScene build whole scenes. Press, Click and FireAt feed keys and mouse
 * messages. Each test begins with Scene.Reset so prefs and game statics from an earlier test do
 * not carry over. The timing checks read Time.time after frames run by Host or Scene.RunUntil.
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Counts the copies the game makes of a prefab it is put on (the gun's muzzle flash: one per shot).</summary>
class Shots : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance; ShootingMenu zeroes it so each test counts its own
    /// shots from 0.
    /// </summary>
    public static int Count;
    /// <summary>
    /// Each instance's Awake adds one, so the count rises once for every copy of the prefab the gun
    /// makes.
    /// </summary>
    void Awake() { Count++; }
}

public class MenuTests
{
    /// <summary>
    /// The extra components are added after the GUITexture, and shown only sets the texture's
    /// enabled flag, so a hidden object still exists for GameObject.Find.
    /// </summary>
    static GameObject Gui(string name, bool shown, params Type[] more)
    {
        var g = Scene.Make(name, typeof(GUITexture));
        foreach (var t in more) g.AddComponent(t);
        g.guiTexture.enabled = shown;
        return g;
    }

    /// <summary>
    /// GameObject.Find returns null for a missing name, so every name passed here must have been
    /// built first.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name).guiTexture.enabled;

    static void Click(string name) => Scene.Click(GameObject.Find(name));

    /// <summary>
    /// The two frames let a script that reads input in a frame see the key held in one frame and
    /// released in the next.
    /// </summary>
    static void Press(string key) { Host.Key(key, true); Host.Frame(); Host.Key(key, false); Host.Frame(); }

    // ---- The shooting main menu ----

    static SelectItems_Menu ShootingMenu()
    {
        Shots.Count = 0;
        // Hidden overlays that the menu scripts look up by name.
        foreach (var n in new[] { "BlackScreen", "About", "Controls", "MouseCursor" }) Gui(n, false);
        Gui("OK_Control_Btn", false, typeof(AudioSource), typeof(MainMenu_Buttons));
        Gui("OK_About_Btn", false, typeof(AudioSource), typeof(MainMenu_Buttons));
        Scene.Make("Music_Level", typeof(AudioSource));
        // The bullet's damage script gets the explosion prefab to spawn when it hits.
        var explosion = Scene.Prefab("Explosion", typeof(Explosion_Effect)).transform;
        var bullet = Scene.Prefab("Bullet", typeof(Rigidbody), typeof(SphereCollider), typeof(RPG_Cannon_Damage));
        bullet.GetComponent<RPG_Cannon_Damage>().Explosion = explosion;
        // Without gravity the bullet flies straight along the gun's aim, so LookAt alone decides
        // what it hits.
        bullet.rigidbody.useGravity = false;
        var gun = Scene.Make("Gun", typeof(Animation), typeof(SelectItems_Menu)).GetComponent<SelectItems_Menu>();
        // The FirePointer is a child 1 unit ahead of the gun on its local z axis.
        gun.FirePointer = Scene.Make("FirePointer", gun.gameObject).transform;
        gun.FirePointer.localPosition = new Vector3(0, 0, 1);
        gun.Bullet = bullet.transform;
        // Giving the muzzle flash the Shots counter turns Shots.Count into the number of shots
        // fired.
        gun.FireEffect = Scene.Prefab("FireEffect", typeof(Shots)).transform;
        // The targets stand 100 apart, beyond the rocket explosion's reach (60) of one another.
        var x = -150;
        // x runs -150, -50, 50, 150, so Start_Game sits at (-150,0,40) and Exit_Game at
        // (150,0,40).
        foreach (var n in new[] { "Start_Game", "Controls_Game", "About_Game", "Exit_Game" })
        {
            var t = Scene.Make(n, typeof(SphereCollider), typeof(Tank_menu));
            t.tag = "enemy";
            ((SphereCollider)t.collider).radius = 3;
            t.transform.position = new Vector3(x, 0, 40);
            // Each target gets its own explosion prefab from Host.
            t.GetComponent<Tank_menu>().Explosion = Host.Prefab("TargetExplosion").transform;
            x += 100;
        }
        // One frame runs the scripts' first-frame setup, which the first test checks right after
        // this returns.
        Host.Frame();
        return gun;
    }

    static void FireAt(SelectItems_Menu gun, string target)
    {
        // Aiming goes through the gun's transform, and the press is a left click ("mouse 0").
        gun.transform.LookAt(GameObject.Find(target).transform);
        Press("mouse 0");
    }

    /// <summary>Shows a help screen by shooting its target, and lets its OK button close it again.</summary>
    static void ShowAndRelease(SelectItems_Menu gun, string target, string screen, string ok)
    {
        // Recorded so the test can check later that showing the screen left the target where it
        // stood.
        var home = GameObject.Find(target).transform.position;
        FireAt(gun, target);
        // The count after the first shot, so the test can prove that a shot while the screen shows
        // makes no flash.
        var shots = Shots.Count;
        // Waits up to 200 frames for the screen to be enabled and faded in to at least half alpha.
        Assert.True(Scene.RunUntil(() => Shown(screen) && GameObject.Find(screen).guiTexture.color.a >= 0.5f, 200));
        Host.Frame();
        // The OK button must sit at alpha 0.5, to 3 decimal places.
        Assert.Equal(0.5f, GameObject.Find(ok).guiTexture.color.a, 3);
        Assert.True(Shown(ok) && Shown("MouseCursor"));
        // The cursor is unlocked while a help screen shows, and the MouseCursor texture follows
        // the mouse instead.
        Assert.False(Screen.lockCursor);
        Assert.Equal(home, GameObject.Find(target).transform.position);
        Host.MousePosition(100, 200);
        FireAt(gun, "Start_Game");
        Assert.Equal(shots, Shots.Count);
        // With the mouse at (100, 200), the cursor inset is expected at (108, 202): 8 pixels right
        // and 2 up of the mouse.
        Assert.Equal(new Rect(108, 202, 0, 0), GameObject.Find("MouseCursor").guiTexture.pixelInset);

        // Clicking OK must relock the cursor, hide the MouseCursor and fade the screen out within
        // 100 frames.
        Click(ok);
        Assert.False(Shown("MouseCursor"));
        Assert.True(Screen.lockCursor);
        Assert.True(Scene.RunUntil(() => !Shown(screen), 100));
        Assert.False(Shown(ok));
        // Both menu flags must be clear again, or the caller's next shot would be refused.
        Assert.False(SelectItems_Menu.Stop || SelectItems_Menu.Shooted);
        // Extra frames before the caller fires again; the reload test shows that a press is
        // ignored until the shoot and reload clips have passed.
        Host.Frames(50);
    }

    [Fact]
    public void ShootingMenuControlsScreenThenStartGameFadesToLevelsUpgrade()
    {
        Scene.Reset();
        var gun = ShootingMenu();
        // The black screen covers 800 by 600 from the origin.
        Assert.Equal(new Rect(0, 0, 800, 600), GameObject.Find("BlackScreen").guiTexture.pixelInset);
        var song = GameObject.Find("Music_Level").audio;
        Assert.True(song.isPlaying);
        // The cursor is locked while the player aims at the targets.
        Assert.True(Screen.lockCursor);

        ShowAndRelease(gun, "Controls_Game", "Controls", "OK_Control_Btn");

        var black = GameObject.Find("BlackScreen").guiTexture;
        FireAt(gun, "Start_Game");
        var fired = Time.time;
        float hit = -1, darkest = 0;
        Assert.True(Scene.RunUntil(() =>
        {
            // The first frame in which Start_Game has dropped below y = -20 counts as the hit;
            // later frames leave hit unchanged.
            if (hit < 0 && GameObject.Find("Start_Game").transform.position.y < -20) hit = Time.time;
            // The fade is sampled only while the black screen is enabled.
            if (black.enabled) darkest = Math.Max(darkest, black.color.a);
            // The loop stops at the first level load, with at most 400 frames.
            return Host.LevelsLoaded.Count > 0;
        }, 400));
        Assert.Equal(new[] { "Levels_Upgrade" }, Host.LevelsLoaded);
        // The hit comes about 1 s after the shot, and the level loads about 3.5 s after the hit.
        Assert.InRange(hit - fired, 0.9f, 1.1f);
        Assert.InRange(Time.time - hit, 3.4f, 3.6f);
        // The fade peaks at half alpha rather than full black.
        Assert.InRange(darkest, 0.5f, 0.51f);
        // The volume stays at 1 while the song stops.
        Assert.Equal(1f, song.volume);
        Assert.False(song.isPlaying || Screen.lockCursor);
    }

    [Fact]
    public void ShootingMenuAboutScreenThenExitGameQuitsTwoSecondsLater()
    {
        Scene.Reset();
        var gun = ShootingMenu();
        ShowAndRelease(gun, "About_Game", "About", "OK_About_Btn");

        FireAt(gun, "Exit_Game");
        // The quit is timed from when Exit_Game falls below y = -20, and must follow 2 s later,
        // within 0.02 s.
        Assert.True(Scene.RunUntil(() => GameObject.Find("Exit_Game").transform.position.y < -20, 100));
        var hit = Time.time;
        Assert.True(Scene.RunUntil(() => Host.QuitRequested, 200));
        Assert.InRange(Time.time - hit, 1.98f, 2.02f);
        Assert.False(Shown("BlackScreen") || Shown("About") || Shown("Controls"));
        // Quitting loads no level.
        Assert.Empty(Host.LevelsLoaded);
    }

    [Fact]
    public void GunFiresAgainOnlyAfterItsShootAndReloadClips()
    {
        Scene.Reset();
        var gun = ShootingMenu();
        // The empty object stands behind the gun at z = -100, so the shot hits no target.
        Scene.Make("Nowhere").transform.position = new Vector3(0, 0, -100);
        FireAt(gun, "Nowhere");
        Assert.Equal(1, Shots.Count);
        Assert.True(gun.animation.IsPlaying("shoot"));
        // After 60 frames the gun is in its reload clip, and a press during the clip makes no
        // second flash.
        Host.Frames(60);
        Assert.True(gun.animation.IsPlaying("reload"));
        Press("mouse 0");
        Assert.Equal(1, Shots.Count);
        // Twenty more frames end the reload, and the next press fires.
        Host.Frames(20);
        Press("mouse 0");
        Assert.Equal(2, Shots.Count);
    }

    [Fact]
    public void MainMenuButtonsShowPressedAndHoverState()
    {
        Scene.Reset();
        var ok = Gui("OK_Control_Btn", true, typeof(AudioSource), typeof(MainMenu_Buttons));
        var b = ok.GetComponent<MainMenu_Buttons>();
        // The button gets pressed and released textures and enter and press clips, so each event's
        // effect can be told apart.
        b.MouseDown = new Texture2D(1, 1); b.MouseUp = new Texture2D(1, 1);
        b.Mouse_Down = new AudioClip(); b.Mouse_Enter = new AudioClip();
        Gui("MouseCursor", true);
        ok.SendMessage("OnMouseEnter");
        // Hovering tints the button to 0.7 grey, keeps alpha at 0.5, and loads the enter clip into
        // its AudioSource.
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 0.5f), ok.guiTexture.color);
        Assert.Same(b.Mouse_Enter, ok.audio.clip);
        // Pressing swaps in the pressed texture and plays the press clip.
        ok.SendMessage("OnMouseDown");
        Assert.Same(b.MouseDown, ok.guiTexture.texture);
        Assert.Same(b.Mouse_Down, ok.audio.clip);
        Assert.True(ok.audio.isPlaying);
        ok.SendMessage("OnMouseUp");
        Assert.Same(b.MouseUp, ok.guiTexture.texture);
        ok.SendMessage("OnMouseExit");
        // Leaving the button restores the 0.5 grey tint.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), ok.guiTexture.color);
        // A button with no textures keeps its image through a press.
        var bare = Gui("OK_About_Btn", true, typeof(AudioSource), typeof(MainMenu_Buttons));
        var image = bare.guiTexture.texture = new Texture2D(1, 1);
        bare.SendMessage("OnMouseDown"); bare.SendMessage("OnMouseUp");
        Assert.Same(image, bare.guiTexture.texture);
    }

    // ---- MenuItemNew buttons (button menu and pause menu), named by their flag in Start ----

    static MenuItemNew Button(Action<Button_Function> flags, bool shown, string name = "Button")
    {
        // The flags are set before any frame runs, so they are in place when Start reads them and
        // names the object.
        var m = Gui(name, shown, typeof(MenuItemNew)).GetComponent<MenuItemNew>();
        flags(m.ButtonsFunctions);
        return m;
    }

    [Fact]
    public void ButtonMainMenuSwapsScreensAndStartGameLoadsItsLevel()
    {
        // The level name given to Reset is the one the scripts see as the current level.
        Scene.Reset("MainMenu");
        var background = Gui("MenuBackground", true).guiTexture;
        Gui("MouseCursor", false);
        Scene.Make("Music_Level", typeof(AudioSource));
        var menuPicture = new Texture2D(1, 1);
        // Start game carries the level it should load.
        Button(f => { f.StartGame = true; f.LoadLevel = "Levels_Upgrade"; }, true);
        var about = Button(f => f.About = true, true).ButtonsFunctions;
        var explain = Button(f => f.Explain = true, true).ButtonsFunctions;
        var credits = Button(f => f.Credits = true, true).ButtonsFunctions;
        // The back button starts hidden and carries the main menu's background picture.
        Button(f => { f.BackToMainMenu = true; f.BackgoundTexture = menuPicture; }, false);
        Host.Frame();
        // The background is centred: an 800 by 600 inset that starts at (-400, -300).
        Assert.Equal(new Rect(-400, -300, 800, 600), background.pixelInset);
        // The names Start gives to the four main-menu buttons.
        var main = new[] { "StartGame", "AboutGame", "GameExplain", "GameCredits" };

        // Each screen button gets a new background texture, so the check can tell which button's
        // picture the background shows.
        foreach (var (open, flags) in new[] { ("AboutGame", about), ("GameExplain", explain), ("GameCredits", credits) })
        {
            flags.BackgoundTexture = new Texture2D(1, 1);
            Click(open);
            Assert.All(main, n => Assert.False(Shown(n)));
            Assert.True(Shown("BackToMainMenu"));
            Assert.Same(flags.BackgoundTexture, background.texture);
            Click("BackToMainMenu");
            Assert.All(main, n => Assert.True(Shown(n)));
            Assert.False(Shown("BackToMainMenu"));
            Assert.Same(menuPicture, background.texture);
        }

        // The load is deferred: nothing is loaded right after the click, and Levels_Upgrade is
        // loaded after one frame.
        Click("StartGame");
        Assert.Empty(Host.LevelsLoaded);
        Host.Frame();
        Assert.Equal(new[] { "Levels_Upgrade" }, Host.LevelsLoaded);
    }

    [Fact]
    public void MenuButtonsTintPulsePressAndToggle()
    {
        Scene.Reset("MainMenu");
        Gui("MouseCursor", false);
        var up = new Texture2D(1, 1); var down = new Texture2D(1, 1);
        var b = Button(f => { }, true);
        // Turns on the tint, scale and position effects on the plain button.
        b.ChangeColors.Change = b.ScaleButton.Scale = b.ButtonPosition.ChangePosition = true;
        b.ButtonTexture.MouseUp = up; b.ButtonTexture.MouseDown = down;
        b.transform.localScale = new Vector3(0.05f, 0.05f, 1);
        b.transform.position = new Vector3(0.5f, 0.5f, 0);
        // The Music flag makes Start name this button MusicOn_Off, which the clicks below find.
        var toggle = Button(f => f.Music = true, true);
        toggle.ButtonTexture.AllowDown = true;
        toggle.ButtonTexture.MouseUp = up; toggle.ButtonTexture.MouseDown = down;
        toggle.guiTexture.texture = up;
        Host.Frame();

        b.SendMessage("OnMouseEnter", null);
        // Hovering over a button with tinting on gives 0.6 grey.
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 0.5f), b.guiTexture.color);
        // Four OnMouseOver calls take the x scale from 0.05 to 0.07, which is 0.005 per call.
        for (int i = 0; i < 4; i++) b.SendMessage("OnMouseOver", null);
        Assert.Equal(0.07f, b.transform.localScale.x, 4);
        b.SendMessage("OnMouseDown", null);
        Assert.Same(down, b.guiTexture.texture);
        // Pressing lowers the button by 0.005, from y = 0.5 to 0.495, and releasing puts it back.
        Assert.Equal(0.495f, b.transform.position.y, 4);
        b.SendMessage("OnMouseUp", null);
        Assert.Same(up, b.guiTexture.texture);
        Assert.Equal(0.5f, b.transform.position.y, 4);
        b.SendMessage("OnMouseExit", null);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), b.guiTexture.color);
        // Leaving the button also restores its original scale.
        Assert.Equal(new Vector3(0.05f, 0.05f, 1), b.transform.localScale);

        // The music toggle keeps the texture its press gave it, and the next press turns it back.
        Click("MusicOn_Off");
        Assert.Same(down, toggle.guiTexture.texture);
        Click("MusicOn_Off");
        Assert.Same(up, toggle.guiTexture.texture);
    }

    /// <summary>
    /// The pause menu's items, shown and hidden together.
    /// </summary>
    static readonly string[] PauseMenu = { "ResumeGame", "GoToMainMenu", "GoToStagesMenu", "MusicOn_Off", "GamePlayMenu" };

    /// <summary>A stage's pause menu, hidden, with its three confirm dialogs; the music plays and the toggle is on.</summary>
    static AudioSource PauseScene()
    {
        // Hidden overlays the pause scripts look up, including the new enemy window that the last
        // test shows.
        Gui("MouseCursor", false); Gui("PauseBlackScreen", false); Gui("NewEnemy_Window", false); Gui("GamePlayMenu", false);
        foreach (var n in new[] { "GUI_ConfirmMainMenu", "GUI_ConfirmStagesMenu", "GUI_ConfirmExit" }) Gui(n, false);
        // Exit is named here, and the scene's later lookups find it by that name.
        Button(f => f.Resume = true, false); Button(f => f.GoToMainMenu = true, false); Button(f => f.GoToStagesMenu = true, false);
        Button(f => f.Exit = true, false, "Exit");
        var toggle = Button(f => f.Music = true, false);
        toggle.ButtonTexture.AllowDown = true;
        // The toggle starts on its released texture, which marks music as on.
        toggle.guiTexture.texture = toggle.ButtonTexture.MouseUp = new Texture2D(1, 1);
        toggle.ButtonTexture.MouseDown = new Texture2D(1, 1);
        Button(f => f.ConfirmMainMenuYes = true, false); Button(f => f.ConfirmMainMenuNo = true, false);
        // Start names no stages-dialog button: the scene names them.
        Button(f => f.ConfirmStagesMenuYes = true, false, "ConfirmStagesMenu_Yes"); Button(f => f.ConfirmStagesMenuNo = true, false, "ConfirmStagesMenu_No");
        Button(f => f.ConfirmExitYes = true, false); Button(f => f.ConfirmExitNo = true, false);
        var music = Scene.Make("Music_Level", typeof(AudioSource)).audio;
        // Music is already playing, so the test can check that pausing stops it.
        music.Play();
        Host.Frame();
        return music;
    }

    /// <summary>
    /// For each dialog: the pause button that opens it, the dialog itself, and its Yes and No
    /// buttons.
    /// </summary>
    static readonly (string open, string dialog, string yes, string no)[] Dialogs =
    {
        ("GoToMainMenu", "GUI_ConfirmMainMenu", "ConfirmMainMenu_Yes", "ConfirmMainMenu_No"),
        ("GoToStagesMenu", "GUI_ConfirmStagesMenu", "ConfirmStagesMenu_Yes", "ConfirmStagesMenu_No"),
        ("Exit", "GUI_ConfirmExit", "ConfirmExit_Yes", "ConfirmExit_No"),
    };

    [Fact]
    public void PauseMenuPausesResumesAndItsDialogsLeadOnOrBack()
    {
        Scene.Reset("Stage_1");
        var music = PauseScene();
        // Escape pauses the game: it stops play and the music and shows the menu, the black screen
        // and the cursor.
        Press("escape");
        Assert.True(GamePlay.StopGame && GamePlay.StopMusic);
        Assert.False(music.isPlaying);
        Assert.All(PauseMenu, n => Assert.True(Shown(n)));
        Assert.True(Shown("PauseBlackScreen") && Shown("MouseCursor"));

        // Resume hides the menu at once.
        Click("ResumeGame");
        Assert.All(PauseMenu, n => Assert.False(Shown(n)));
        Assert.False(Shown("PauseBlackScreen"));
        // Play stays stopped for 9 more frames and resumes on the 10th.
        Host.Frames(9);
        Assert.True(GamePlay.StopGame);
        Host.Frame();
        Assert.False(GamePlay.StopGame || GamePlay.StopMusic || Shown("MouseCursor"));
        Assert.True(music.isPlaying && Screen.lockCursor);

        // Reopens the pause menu for the dialog checks.
        Press("escape");
        foreach (var d in Dialogs)
        {
            Click(d.open);
            Assert.All(PauseMenu, n => Assert.False(Shown(n)));
            Assert.True(Shown(d.dialog) && Shown(d.yes) && Shown(d.no));
            // No closes the dialog and brings the full pause menu back.
            Click(d.no);
            Assert.All(PauseMenu, n => Assert.True(Shown(n)));
            Assert.False(Shown(d.dialog) || Shown(d.yes) || Shown(d.no));
        }
        // One frame, so any deferred load would show up; none should.
        Host.Frame();
        Assert.Empty(Host.LevelsLoaded);

        var ends = new List<string>();
        foreach (var d in Dialogs)
        {
            // Each Yes after the first needs a fresh paused stage, because the previous Yes has
            // left it.
            if (d.open != "GoToMainMenu") { Scene.Reset("Stage_1"); PauseScene(); Press("escape"); }
            Click(d.open);
            Click(d.yes);
            Host.Frame();
            ends.Add(Host.QuitRequested ? "quit" : string.Join(",", Host.LevelsLoaded));
        }
        // The three Yes buttons lead to MainMenu, to Levels_Upgrade and to quitting, in that
        // order.
        Assert.Equal(new[] { "MainMenu", "Levels_Upgrade", "quit" }, ends);
    }

    [Fact]
    public void ConfirmButtonsActOnlyWhileTheirOwnDialogIsShown()
    {
        Scene.Reset("Stage_1");
        PauseScene();
        Press("escape");
        // Yes clicks while no dialog is open must do nothing; the final checks confirm that no
        // load and no quit happened.
        foreach (var d in Dialogs) Click(d.yes);
        foreach (var d in Dialogs)
        {
            Click(d.open);
            foreach (var other in Dialogs)
                if (other.dialog != d.dialog) { Click(other.yes); Click(other.no); }
            Assert.True(Shown(d.dialog));
            Assert.False(Shown("ResumeGame"));
            Click(d.no);
        }
        // Escape closes the main-menu dialog back to the pause menu; while the pause menu shows it does nothing.
        Click("GoToMainMenu");
        Press("escape");
        Assert.False(Shown("GUI_ConfirmMainMenu"));
        Assert.All(PauseMenu, n => Assert.True(Shown(n)));
        Press("escape");
        Assert.All(PauseMenu, n => Assert.True(Shown(n)));
        Host.Frame();
        Assert.Empty(Host.LevelsLoaded);
        Assert.False(Host.QuitRequested);
    }

    [Fact]
    public void ResumeFollowsTheMusicToggleAndWaitsForTheNewEnemyWindow()
    {
        Scene.Reset("Stage_1");
        var music = PauseScene();
        Press("escape");
        // With the toggle off, resuming keeps the music stopped with StopMusic set, although play
        // resumes.
        Click("MusicOn_Off");
        Click("ResumeGame");
        Host.Frames(11);
        Assert.False(music.isPlaying);
        Assert.True(GamePlay.StopMusic);
        Assert.False(GamePlay.StopGame);

        // While the new enemy window shows, resuming restarts the music but keeps play stopped and
        // the cursor shown.
        GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
        Press("escape");
        Click("MusicOn_Off");
        Click("ResumeGame");
        Host.Frames(20);
        Assert.True(music.isPlaying);
        Assert.False(GamePlay.StopMusic);
        Assert.True(GamePlay.StopGame && Shown("MouseCursor"));
    }
}
