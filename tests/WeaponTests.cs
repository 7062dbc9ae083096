// Player weapons and the air strike, driven by keys, mouse and frames on the stand-in.
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds a playable stage from scratch in every test with Build, then drives it with key,
/// mouse-button, wheel, axis and frame calls on Host and checks the weapon objects, HUD textures,
/// cameras and static game state. Selected reads the active child of Weapons, so the weapon indices
/// depend on the order in which Build creates the four weapons. Hold and RunUntil measure timing in
/// game seconds, so fire rates, reload times and the air-strike countdown are checked against
/// elapsed Time.time.
/// </summary>
public class WeaponTests
{
    /// <summary>
    /// Objects from Build that the tests read back after input: the HUD parts, the plane view, its
    /// target marker and the weapon container.
    /// </summary>
    GameObject weapons, planeCamera, target, progress, label, scope, cursor;
    Camera playerCamera;
    MouseLook_limit_XY look;
    SwitchWeapons switcher;
    Cannon_Script cannon;
    RPG_Script rpg;
    AirPlane_Player planePrefab;

    /// <summary>
    /// Places an "enemy"-tagged tank with a radius-5 sphere collider, so minigun rays, shells and
    /// rocket blasts can find it, and returns its Tank component for reading life.
    /// </summary>
    static Tank MakeTank(float y, float z, int life)
    {
        var tank = Scene.Make("Tank", typeof(SphereCollider), typeof(Tank));
        tank.tag = "enemy";
        tank.transform.position = new Vector3(0, y, z);
        tank.GetComponent<SphereCollider>().radius = 5;
        tank.GetComponent<Tank>().life = life;
        return tank.GetComponent<Tank>();
    }

    /// <summary>Player at height 10 facing +z, with the four weapons, the HUD, the plane view and the ground; Start runs on the first frame.</summary>
    void Build()
    {
        // Resets the scene before anything is made, so each test starts without the objects of a
        // previous test.
        Scene.Reset("Stage_1");
        var player = Scene.Make("Player");
        for (int i = 1; i <= 6; i++) Scene.Make("spawn_" + i, player);
        // The camera is a child of Player, so it inherits the height of 10 set below, and mouse
        // look turns it relative to Player.
        var cam = Scene.Make("PlayerCamera", player, typeof(Camera), typeof(MouseLook_limit_XY));
        playerCamera = cam.camera;
        look = cam.GetComponent<MouseLook_limit_XY>();
        // Weapons holds PlayerScript, SwitchWeapons and Save_Load_Game on one object, and the
        // weapon objects are created as its children below.
        weapons = Scene.Make("Weapons", cam, typeof(PlayerScript), typeof(SwitchWeapons), typeof(Save_Load_Game));
        switcher = weapons.GetComponent<SwitchWeapons>();

        var effect = Scene.Prefab("Effect").transform;
        var explosion = Scene.Prefab("Explosion", typeof(Explosion_Effect)).transform;
        // Cannon and RPG share this shell prefab, and its explosion deals the hit damage.
        var shell = Scene.Prefab("Shell", typeof(Rigidbody), typeof(SphereCollider), typeof(RPG_Cannon_Damage));
        shell.GetComponent<RPG_Cannon_Damage>().Explosion = explosion;
        // The minigun's bullet is only seen here (no collider): its damage comes from the ray.
        var bullet = Scene.Prefab("Bullet", typeof(Rigidbody), typeof(BulletDamage)).transform;

        // Children are created in the order MiniGun, Cannon, RPG, AirAttack, which gives them
        // indices 0 to 3 and matches keys 1 to 4.
        var minigun = Scene.Make("MiniGun", weapons, typeof(Animation), typeof(MiniGun_Script)).GetComponent<MiniGun_Script>();
        minigun.FirePointer = Scene.Make("FirePointer", minigun.gameObject).transform;
        minigun.Bullet = bullet; minigun.FireEffect = minigun.Spark = minigun.SmokeEffect = effect;
        cannon = Scene.Make("Cannon", weapons, typeof(Animation), typeof(Cannon_Script)).GetComponent<Cannon_Script>();
        // Cannon and RPG fire from their own transforms rather than from a separate fire point.
        cannon.FirePointer = cannon.transform; cannon.Bullet = shell.transform; cannon.FireEffect = effect;
        rpg = Scene.Make("RPG", weapons, typeof(Animation), typeof(RPG_Script)).GetComponent<RPG_Script>();
        rpg.FirePointer = rpg.transform; rpg.Bullet = shell.transform; rpg.FireEffect = effect;
        // A height of 10 puts the camera level with tanks made at y = 10.
        player.transform.position = new Vector3(0, 10, 0);

        var air = Scene.Make("AirAttack", weapons, typeof(Air_Attack)).GetComponent<Air_Attack>();
        air.Spot = Scene.Make("Spot").transform;
        // The spot sits 1000 ahead of the player, which is where the plane's path is taken from.
        air.Spot.position = new Vector3(0, 0, 1000);
        planePrefab = Scene.Prefab("Air_Plane", typeof(AirPlane_Player)).GetComponent<AirPlane_Player>();
        planePrefab.StartMoving = true;
        air.Air_Plane = planePrefab.transform;
        for (int i = 0; i < 2; i++)
        {
            // Two rockets ride as children of the plane at x = -3 and +3, with gravity off so they
            // stay in place until they are released.
            var rocket = Scene.Make("Rocket", planePrefab.gameObject, typeof(Rigidbody), typeof(SphereCollider), typeof(CollisionDestroy_Plane));
            rocket.transform.localPosition = new Vector3(i == 0 ? -3 : 3, 0, 0);
            rocket.rigidbody.useGravity = false;
            rocket.GetComponent<CollisionDestroy_Plane>().Explosion = explosion;
            if (i == 0) planePrefab.Rocket_1 = rocket.transform; else planePrefab.Rocket_2 = rocket.transform;
        }

        planeCamera = Scene.Make("Camera_Plane", typeof(Camera));
        planeCamera.transform.position = new Vector3(0, 500, 0);
        // Turning 90 degrees about x makes this camera look straight down, with screen up pointing
        // along +z.
        planeCamera.transform.Rotate(90, 0, 0);
        planeCamera.camera.enabled = false;
        target = Scene.Make("Attack_Target", typeof(Renderer));
        progress = Scene.Make("ActiveProgress", typeof(GUITexture));
        // A full bar is 75 high, and the air-strike countdown builds it back up to this height.
        progress.guiTexture.pixelInset = new Rect(0, 0, 20, 75);
        scope = Scene.Make("RPGScope", typeof(GUITexture));
        cursor = Scene.Make("Cursor_Pointer", typeof(GUITexture));
        label = Scene.Make("Cannon_RPG_Bullets", typeof(GUIText));
        Scene.Make("Enemys");
        // Ground: a sphere so large that its top is the plane y = 0 near the player.
        var ground = Scene.Make("Terrain", typeof(SphereCollider));
        ground.transform.position = new Vector3(0, -100000, 0);
        ground.GetComponent<SphereCollider>().radius = 100000;
    }

    /// <summary>
    /// Down and up each get their own frame, so the scripts see one press and one release.
    /// </summary>
    static void Press(string key) { Host.Key(key, true); Host.Frame(); Host.Key(key, false); Host.Frame(); }
    static void Click(int button) { Host.MouseButton(button, true); Host.Frame(); Host.MouseButton(button, false); Host.Frame(); }
    /// <summary>
    /// The wheel value lasts one frame and is reset to 0 without a frame, so the next frame reads
    /// no scroll.
    /// </summary>
    static void Wheel(float v) { Host.Axis("Mouse ScrollWheel", v); Host.Frame(); Host.Axis("Mouse ScrollWheel", 0); }

    /// <summary>
    /// Returns the index of the one active weapon child, or -1 if there is none, and fails if two
    /// are active.
    /// </summary>
    int Selected()
    {
        int found = -1;
        for (int i = 0; i < weapons.transform.childCount; i++)
            if (weapons.transform.GetChild(i).gameObject.activeSelf) { Assert.Equal(-1, found); found = i; }
        return found;
    }

    /// <summary>Holds the left button for the given seconds and returns the times the tank lost life.</summary>
    static List<float> Hold(float seconds, Tank tank)
    {
        var hits = new List<float>();
        int life = tank.life;
        // The button stays down through every frame until the time runs out, so automatic weapons
        // keep firing.
        Host.MouseButton(0, true);
        float start = Time.time;
        Scene.RunUntil(() =>
        {
            // The tank test treats a destroyed tank as false. Life is read again after every
            // change, so each drop is recorded once, at its time from the press.
            if (tank && tank.life != life) { hits.Add(Time.time - start); life = tank.life; }
            return Time.time - start >= seconds;
        });
        Host.MouseButton(0, false);
        // One frame after release lets the weapon see the button go up.
        Host.Frame();
        return hits;
    }

    [Fact]
    public void PlayerWeaponsSelectFireCountAmmoZoomAndLook()
    {
        Build();
        // With 1000 life, the tank outlasts every hit in this test, so the life totals below can
        // be added up exactly.
        var tank = MakeTank(10, 100, 1000);
        Host.Frame();
        Assert.Equal(0, Selected());

        Press("2"); Assert.Equal(1, Selected());
        Assert.True(label.guiText.enabled);
        // The label shows shots fired over the total, and it is hidden for the minigun.
        Assert.Equal("0/20", label.guiText.text);
        Press("1"); Assert.Equal(0, Selected());
        Assert.False(label.guiText.enabled);
        // One scroll up from the minigun leaves it selected, and a second scroll moves to the
        // cannon, so a selection change needs more than a single wheel frame here.
        Wheel(1); Assert.Equal(0, Selected());
        Wheel(1); Assert.Equal(1, Selected());
        Wheel(-1); Assert.Equal(0, Selected());

        // Minigun: 0.2 s spin-up, then one ray every FireRate (0.3 s), each taking PlayerScript.MiniGun (3).
        var hits = Hold(1f, tank);
        // Hits land at about 0.2, 0.5 and 0.8 s. A fourth would land at 1.1 s, after the button is
        // released.
        Assert.Equal(3, hits.Count);
        Assert.InRange(hits[0], 0.2f, 0.23f);
        Assert.InRange(hits[1] - hits[0], 0.29f, 0.31f);
        // 1000 - 3 × 3 = 991.
        Assert.Equal(991, tank.life);

        // Cannon: a shell every 0.8 s that explodes on the tank with PlayerScript.Cannon (15).
        Press("2");
        // Shells are fired at the press and again at 0.8 s, which makes two shots and the "2/20"
        // label.
        Hold(1f, tank);
        Assert.Equal("2/20", label.guiText.text);
        // Two shells at 15 each: 991 - 30 = 961.
        Assert.True(Scene.RunUntil(() => tank.life == 961, 100));

        // RPG: one rocket per click with PlayerScript.RPG (60); the right button toggles the scope.
        Press("3"); Assert.Equal(2, Selected());
        Assert.Equal("0/3", label.guiText.text);
        Click(1);
        Assert.True(scope.guiTexture.enabled);
        Assert.False(cursor.guiTexture.enabled);
        Assert.Equal(20f, playerCamera.fieldOfView);
        // Zooming lowers the field of view from 60 to 20 and halves the sensitivity from 2 and 5
        // to 1 and 2. A second right click restores them.
        Assert.Equal((1f, 2f), (look.sensitivityX, look.sensitivityY));
        Click(1);
        Assert.False(scope.guiTexture.enabled);
        Assert.True(cursor.guiTexture.enabled);
        Assert.Equal(60f, playerCamera.fieldOfView);
        Assert.Equal((2f, 5f), (look.sensitivityX, look.sensitivityY));
        Click(0);
        Assert.Equal("1/3", label.guiText.text);
        // One rocket at 60: 961 - 60 = 901.
        Assert.True(Scene.RunUntil(() => tank.life == 901, 100));

        // Mouse look (sensitivity 2 by 5 after a switch): yaw turns by Mouse X * 2 once; pitch stops at 60.
        Host.Axis("Mouse X", 1); Host.Frame(); Host.Axis("Mouse X", 0);
        Assert.Equal(2f, look.transform.localEulerAngles.y, 3);
        // Thirteen frames at 5 degrees would give 65, but pitch is clamped at 60, and a pitch of
        // 60 reads as a local x angle of 360 - 60 = 300.
        Host.Axis("Mouse Y", 1); Host.Frames(13); Host.Axis("Mouse Y", 0);
        Assert.Equal(60f, look.rotationY);
        Assert.Equal(300f, look.transform.localEulerAngles.x, 3);
        Assert.Equal(2f, look.transform.localEulerAngles.y, 3);
        // In the yaw-only mode a turn holds once the mouse stops.
        look.axes = RotationAxes.MouseX;
        Host.Axis("Mouse X", 1); Host.Frame(); Host.Axis("Mouse X", 0); Host.Frame();
        // The earlier yaw of 2 plus 1 × 2 gives 4, read one frame after the mouse stops.
        Assert.Equal(4f, look.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void SwitchingIsBlockedDuringAnRpgShotAndWhilePausedButAllowedInThePlaneView()
    {
        Build();
        Host.Frame();
        Press("3");
        // A single frame with the button down fires one rocket, and that sets WaitALittle.
        Host.MouseButton(0, true); Host.Frame(); Host.MouseButton(0, false);
        float shot = Time.time;
        Assert.True(switcher.WaitALittle);
        Press("1");
        Assert.Equal(2, Selected());
        Assert.True(Scene.RunUntil(() => !switcher.WaitALittle, 50));
        // Switching is held for about 0.5 s after the shot.
        Assert.InRange(Time.time - shot, 0.5f, 0.52f);
        Press("1");
        Assert.Equal(0, Selected());

        // While StopGame is set, number keys do not change the weapon.
        GamePlay.StopGame = true;
        Press("2");
        Assert.Equal(0, Selected());
        GamePlay.StopGame = false;

        // Scrolling down from index 0 wraps around to the air attack at index 3.
        Wheel(-1);
        Assert.Equal(3, Selected());
        Host.Frame();
        // Entering the air-attack view sets StopGame one frame later.
        Assert.True(GamePlay.StopGame);
        Press("2");
        // Key 2 still works here even though StopGame is set, and leaving the plane view clears
        // StopGame and swaps the cameras back.
        Assert.Equal(1, Selected());
        Assert.False(GamePlay.StopGame);
        Assert.True(playerCamera.enabled);
        Assert.False(planeCamera.camera.enabled);
        Assert.False(target.renderer.enabled);
    }

    [Fact]
    public void CannonAndRpgStopAtTheirTotals()
    {
        Build();
        // The ammunition totals are static fields on PlayerScript, and they are set before the
        // first frame.
        PlayerScript.CannonBulletsNumber = 2;
        PlayerScript.RPGBulletsNumber = 2;
        Host.Frame();
        Press("2");
        // Three seconds of holding would allow four shells at 0.8 s spacing, but firing stops
        // after the total of 2.
        Hold(3f, MakeTank(10, 100, 1000));
        Assert.Equal("2/2", label.guiText.text);
        Assert.Equal(2, cannon.BulletsShootNum);

        Press("3");
        Assert.Equal("0/2", label.guiText.text);
        Click(0);
        Assert.True(switcher.WaitALittle);
        // The second shot is fired only after the reload has finished and the RPG is back in
        // "stand".
        Assert.True(Scene.RunUntil(() => rpg.animation.IsPlaying("stand"), 200));
        Click(0);
        Assert.Equal("2/2", label.guiText.text);
        // The last rocket frees switching at once and has no reload.
        Assert.False(switcher.WaitALittle);
        // After the last rocket, 100 frames pass and another click still fires nothing.
        Host.Frames(100);
        Click(0);
        Assert.Equal(2, rpg.BulletsShootNum);
        Assert.Equal("2/2", label.guiText.text);
    }

    [Fact]
    public void ScopeCannotToggleWhileTheRpgShootsOrReloads()
    {
        Build();
        Host.Frame();
        Press("3");
        Click(1);
        Assert.True(scope.guiTexture.enabled);
        Click(0);
        // A right click during the shot leaves the scope open.
        Click(1);
        Assert.True(scope.guiTexture.enabled);
        // After 0.5 s the reload closes the scope; during the reload the right button does nothing.
        Assert.True(Scene.RunUntil(() => rpg.animation.IsPlaying("reload"), 50));
        Assert.False(scope.guiTexture.enabled);
        Assert.Equal(60f, playerCamera.fieldOfView);
        // During the reload the scope stays closed.
        Click(1);
        Assert.False(scope.guiTexture.enabled);
        Assert.True(Scene.RunUntil(() => rpg.animation.IsPlaying("stand"), 100));
        Click(1);
        Assert.True(scope.guiTexture.enabled);
    }

    [Fact]
    public void AirStrikeAimsLaunchesBombsAndRechargesOverAirAttackTime()
    {
        Build();
        // The near tank is 140 ahead on the ground and the far one is 200 behind, so only the near
        // one is inside the blast radius below.
        var near = MakeTank(0, 140, 1000);
        var far = MakeTank(0, -200, 1000);
        Host.Frame();
        Press("4");
        Assert.Equal(3, Selected());
        Assert.True(planeCamera.camera.enabled);
        Assert.False(playerCamera.enabled);
        Assert.True(target.renderer.enabled);
        Assert.False(cursor.guiTexture.enabled);
        Assert.True(GamePlay.StopGame);

        // The target follows the mouse: a ray from Camera_Plane (height 500, fov 60) to the ground.
        Host.MousePosition(400, 600); Host.Frame();
        Assert.Equal(0f, target.transform.position.x, 2);
        // The top edge of the screen is 30 degrees off centre, and 500 × tan 30° ≈ 288.7.
        Assert.InRange(target.transform.position.z, 288f, 290f);
        Host.MousePosition(400, 300); Host.Frame();
        Assert.InRange(Vector3.Distance(target.transform.position, Vector3.zero), 0f, 0.01f);
        // Nothing within Distance (5000): the target stays.
        planeCamera.transform.position = new Vector3(0, 6000, 0);
        Host.MousePosition(400, 600); Host.Frame();
        // The target keeps the origin it was given by the earlier centre aim.
        Assert.InRange(target.transform.position.z, -0.01f, 0.01f);
        planeCamera.transform.position = new Vector3(0, 500, 0);
        Host.MousePosition(400, 300);

        Host.MouseButton(0, true); Host.Frame(); Host.MouseButton(0, false);
        float launched = Time.time;
        Assert.True(PlayerScript.AirAttackStart);
        // The countdown bar drops to one step, 75 / 120 = 0.625, and firing returns the player to
        // the minigun.
        Assert.Equal(0.625f, progress.guiTexture.pixelInset.height);
        Assert.Equal(0, Selected());
        Assert.False(GamePlay.StopGame);
        Assert.True(playerCamera.enabled);
        Assert.False(planeCamera.camera.enabled);
        Assert.True(target.renderer.enabled);
        var plane = GameObject.Find("Air_Plane(Clone)").GetComponent<AirPlane_Player>();
        var rocket = plane.Rocket_1.GetComponent<CollisionDestroy_Plane>();
        Host.Frame();
        // The check runs one frame after launch, and the positions are compared as strings so that
        // float noise is ignored.
        Assert.Equal(new Vector3(0, 360, 997).ToString(), plane.transform.position.ToString());

        Assert.True(Scene.RunUntil(() => rocket.Gravite, 500));
        // The rockets are released, and gravity switched on for them, when the plane is about 388
        // from the target.
        Assert.InRange(Vector3.Distance(plane.transform.position, target.transform.position), 387f, 390f);
        float released = Time.time;
        Assert.Null(plane.Rocket_1.parent);
        Assert.Null(plane.Rocket_2.parent);
        // Both rockets are destroyed when they hit, and the damage is read one frame later.
        Assert.True(Scene.RunUntil(() => !rocket && !plane.Rocket_2, 200));
        Host.Frame();
        // Each rocket's explosion gives Damage (150) to every enemy within 60.
        Assert.Equal(700, near.life);
        // Two blasts at 150 each: 1000 - 300 = 700.
        Assert.Equal(1000, far.life);
        Assert.True(Scene.RunUntil(() => !plane, 300));
        // The plane is removed about 5 s after it releases its rockets.
        Assert.InRange(Time.time - released, 4.99f, 5.03f);
        // Key 4 is ignored while the strike is recharging.
        Press("4");
        Assert.Equal(0, Selected());

        Assert.True(Scene.RunUntil(() => !PlayerScript.AirAttackStart, 7000));
        // AirAttackStart clears 120 s after launch, which matches the default AirAttackTime.
        Assert.InRange(Time.time - launched, 119.99f, 120.03f);
        Assert.False(plane);
        // The bar is full again at 75.
        Assert.Equal(75f, progress.guiTexture.pixelInset.height, 3);
        Press("4");
        Assert.Equal(3, Selected());
        Assert.True(planeCamera.camera.enabled);
    }

    [Theory]
    [InlineData(120, 0.625f)]
    [InlineData(90, 0.83f)]
    [InlineData(60, 1.25f)]
    [InlineData(30, 2.5f)]
    public void CountdownStepsByAirAttackTime(int seconds, float step)
    {
        Build();
        // The recharge time is a static setting and must be set before the launch.
        PlayerScript.AirAttackTime = seconds;
        Host.Frame();
        Press("4");
        Host.MouseButton(0, true); Host.Frame(); Host.MouseButton(0, false);
        Assert.Equal(step, progress.guiTexture.pixelInset.height, 4);
        Host.Frames(50);
        // Fifty frames later the bar has grown by one step, to two steps in all.
        Assert.Equal(2 * step, progress.guiTexture.pixelInset.height, 4);
        // The frame limit allows 50 frames for each countdown second, plus 10.
        Assert.True(Scene.RunUntil(() => !PlayerScript.AirAttackStart, seconds * 50 + 10));
        // At the end the bar is seconds × step. For example, 120 × 0.625 = 75.
        Assert.Equal(seconds * step, progress.guiTexture.pixelInset.height, 2);
    }
}
