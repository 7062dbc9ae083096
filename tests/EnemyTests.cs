using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>A stage's battlefield: the player (camera, weapons, HUD, death screen), the enemies' places and prefabs.</summary>
static class Battle
{
    /// <summary>
    /// These fields are static and replaced by every Build, so the helpers below always read the
    /// prefabs of the latest Build.
    /// </summary>
    public static GameObject Player;
    public static PlayerScript Score;
    public static Transform Explosion, Smoke, FireEffect, Bullet, Shell;

    public static void Build()
    {
        Scene.Reset("Stage_1");
        Player = Scene.Make("Player", typeof(SphereCollider));
        Player.tag = "Player";
        // The player is a sphere of radius 20 at the origin, the body that enemy projectiles must
        // reach.
        Player.GetComponent<SphereCollider>().radius = 20;
        // For i from 1 to 6, 60 * i - 210 puts the spawn points at x -150, -90, -30, 30, 90 and
        // 150, all at z 100 and as children of the player.
        for (int i = 1; i <= 6; i++) At(Scene.Make("spawn_" + i, Player), 60 * i - 210, 0, 100);
        // Height 50 above the player is the rest position the damage test expects the camera to
        // return to after shaking.
        var camera = At(Scene.Make("PlayerCamera", Player, typeof(Camera)), 0, 50, 0);
        // PlayerScript sits on Weapons under the camera. Score keeps it so tests can send it
        // GetBulletDamage and read its kill counters.
        Score = Scene.Make("Weapons", camera, typeof(PlayerScript), typeof(SwitchWeapons)).GetComponent<PlayerScript>();
        Scene.Make("PlayerHealth", typeof(GUIText));
        Scene.Make("PlayerArmor", typeof(GUIText));
        // These are created disabled, so a test sees them enabled only once the game turns them
        // on: the cursor and death screens on death, and a star texture per star box.
        foreach (var name in new[] { "MouseCursor", "PauseBlackScreen_Died", "Upgrade_Level_Died", "Repeat_Level_Died", "Earned_Star1", "Earned_Star2", "Earned_Star3" })
            Scene.Make(name, typeof(GUITexture)).guiTexture.enabled = false;
        Scene.Make("Died_window", typeof(GUITexture), typeof(AudioSource)).guiTexture.enabled = false;
        Scene.Make("Camera_Plane", typeof(Camera)).camera.enabled = false;
        Scene.Make("Enemys");
        // Each place is a child of its holder and positioned locally. The tests measure cars and
        // boats stopping 45 to 50 short of CarPlace_1 and BoatPlace_1.
        At(Scene.Make("CarPlace_1", Scene.Make("CarSpawns")), 0, 0, 400);
        At(Scene.Make("Place_1", Scene.Make("HolocopterSpawns")), 0, 50, 400);
        At(Scene.Make("BoatPlace_1", Scene.Make("BoatSpawns")), 0, 0, 600);
        At(Scene.Make("BoatFinalPlace"), 300, 0, 1000);
        // The rigidbody's own gravity is off. The damage test watches a clone of this prefab start
        // falling 0.2 s after a hit and reach a y velocity of -3.
        var boom = Scene.Prefab("Explosion", typeof(Rigidbody), typeof(Gravity), typeof(DestroyUrSelf));
        boom.rigidbody.useGravity = false;
        // Each clone is removed after about 1 s, 50 frames at 0.02 s, which is why tests allow 60
        // frames for one to vanish.
        boom.GetComponent<DestroyUrSelf>().DestroyTime = 1;
        Explosion = boom.transform;
        Smoke = Scene.Prefab("Smoke").transform;
        FireEffect = Scene.Prefab("FireEffect", typeof(DestroyUrSelf)).transform;
        Bullet = Projectile("Bullet", typeof(BulletDamage));
        // Bullets and shells share this Explosion for their impacts.
        Bullet.GetComponent<BulletDamage>().Explosion = Explosion;
        Shell = Projectile("Shell", typeof(ShipDamage));
        Shell.GetComponent<ShipDamage>().Explosion = Explosion;
    }

    public static Transform Projectile(string name, Type damage)
    {
        var p = Scene.Prefab(name, typeof(SphereCollider), typeof(Rigidbody), damage);
        // The bullets tag marks what projectiles do not explode on, as the damage tests check.
        // With gravity off, a projectile keeps the line of its push.
        p.tag = "bullets";
        p.rigidbody.useGravity = false;
        return p.transform;
    }

    public static GameObject At(GameObject g, float x, float y, float z)
    {
        // This sets the local position, so for a child the numbers are relative to its parent, as
        // with the fire pointers. Returning g lets calls nest.
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>An enemy prefab with its components, tagged, its collider of that radius.</summary>
    public static GameObject Enemy(string name, string tag, float radius, params Type[] components)
    {
        var g = Scene.Prefab(name, components);
        g.tag = tag;
        // Whichever collider kind the prefab has gets the radius; a prefab with neither keeps its
        // defaults.
        if (g.GetComponent<SphereCollider>() is SphereCollider s) s.radius = radius;
        if (g.GetComponent<CharacterController>() is CharacterController c) c.radius = radius;
        return g;
    }

    public static GameObject Soldier()
    {
        var g = Enemy("Soldier", "enemy_soilder", 3, typeof(CharacterController), typeof(Animation), typeof(Soilder));
        var s = g.GetComponent<Soilder>();
        (s.StartMoving, s.FireEffect, s.Bullet) = (true, FireEffect, Bullet);
        // The fire pointer sits 2 up and 5 ahead of the soldier's origin.
        s.FirePointer = At(Scene.Make("FirePointer", g), 0, 2, 5).transform;
        return g;
    }

    public static GameObject Tank()
    {
        var g = Enemy("Tank", "enemy", 10, typeof(CharacterController), typeof(Rigidbody), typeof(AudioSource), typeof(Tank));
        g.rigidbody.useGravity = false;
        var t = g.GetComponent<Tank>();
        (t.StartMoving, t.Explosion, t.FireEffect, t.SmokeEffect, t.Bullet) = (true, Explosion, FireEffect, Smoke, Bullet);
        t.FirePointer = At(Scene.Make("FirePointer", g), 0, 10, 15).transform;
        return g;
    }

    /// <summary>A child spawner of the carriers (Soilders_Create, Create_Tanks), making soldiers or tanks.</summary>
    public static void Carrier(GameObject g, string name, bool tanks, float x, float y, float z)
    {
        // The spawner is a child of the carrier at that local offset, so it travels with the
        // carrier.
        var c = At(Scene.Make(name, g, typeof(CreateObjects)), x, y, z).GetComponent<CreateObjects>();
        // Each call builds a fresh Tank or Soldier prefab for this spawner.
        if (tanks) (c.CreateTank, c.Tank) = (true, Tank().transform);
        else (c.CreateSoilder, c.Soilder) = (true, Soldier().transform);
    }

    /// <summary>A spawner in the scene, armed to make Count 1 of its kind at once.</summary>
    public static CreateObjects Spawner(float x, float y, float z, Action<CreateObjects> kind)
    {
        var c = At(Scene.Make("Spawner", typeof(CreateObjects)), x, y, z).GetComponent<CreateObjects>();
        (c.Count, c.SpawnNum, c.SoilderCount, c.StartCreating) = (1, 1, 2, true);
        // The kind callback runs after the common settings, so it can override them, as the boat
        // test does with SoilderCount 1.
        kind(c);
        return c;
    }

    /// <summary>An enemy's, the player's (ShooterTag "Player") or any projectile made from a prefab at a place, pushed once.</summary>
    public static GameObject Fire(Transform prefab, Vector3 at, Vector3 push, string shooter, int damage)
    {
        // World.Instantiate returns the copy of what it was given, so cloning a Transform gives
        // the clone's Transform.
        var t = (Transform)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
        // Only the damage script the prefab has takes the shooter and damage. The rocket carries
        // RPG_Cannon_Damage, so its damage stays the 6 set in DamageTests and these arguments go
        // unused for it.
        if (t.GetComponent<BulletDamage>() is BulletDamage b) (b.ShooterTag, b.Damage) = (shooter, damage);
        if (t.GetComponent<ShipDamage>() is ShipDamage s) (s.ShooterTag, s.Damage) = (shooter, damage);
        // With Vector3.zero and gravity off, the projectile stays where it was made, which is how
        // Hit and the damage tests put a shot straight onto a target.
        t.rigidbody.AddForce(push);
        return t.gameObject;
    }

    /// <summary>A player bullet placed on the target: the stand-in's physics reports the contact in the next frame.</summary>
    public static void Hit(GameObject target, int damage)
    {
        // A player bullet is used because enemy shots do not hurt enemies.
        Fire(Bullet, target.transform.position, Vector3.zero, "Player", damage);
        Host.Frame();
    }

    /// <summary>
    /// This counts direct children named Smoke(Clone), the smoke clones an enemy carries once
    /// damaged.
    /// </summary>
    public static int Smokes(GameObject g) => Enumerable.Range(0, g.transform.childCount).Count(i => g.transform.GetChild(i).name == "Smoke(Clone)");

    /// <summary>Hits of 5, 1, 1 and 3 on a life of 10: no smoke at half life, one smoke below it and no second, then death.</summary>
    public static void ShootDown(GameObject enemy)
    {
        Hit(enemy, 5);
        Assert.Equal(0, Smokes(enemy));
        Hit(enemy, 1);
        Hit(enemy, 1);
        Assert.Equal(1, Smokes(enemy));
        // After 5, 1 and 1 the enemy has 3 left, so this hit ends at exactly 0; callers step one
        // more frame before checking that it is gone.
        Hit(enemy, 3);
    }

    public static GameObject Made(string name, int index = 0)
    {
        var enemys = GameObject.Find("Enemys").transform;
        // Clones are looked for among the direct children of Enemys in child order. Index 1 is the
        // second such clone, and null means fewer exist yet.
        var all = Enumerable.Range(0, enemys.childCount).Select(i => enemys.GetChild(i).gameObject).Where(g => g.name == name + "(Clone)").ToList();
        return index < all.Count ? all[index] : null;
    }

    /// <summary>
    /// This is the distance between world positions, so parent offsets are included.
    /// </summary>
    public static float ToPlayer(GameObject g) => Vector3.Distance(g.transform.position, Player.transform.position);
}

public class EnemyTests
{
    [Fact]
    public void SoldierRunsToASpawnPointFiresAtThePlayerAndDiesAfterItsClip()
    {
        Battle.Build();
        // A spawner 500 ahead of the player, armed to make one soldier.
        Battle.Spawner(0, 0, 500, c => (c.CreateSoilder, c.Soilder) = (true, Battle.Soldier().transform));
        GameObject g = null;
        // g is reassigned each frame until the first Soldier(Clone) appears under Enemys.
        Assert.True(Scene.RunUntil(() => (g = Battle.Made("Soldier")) != null));
        var soldier = g.GetComponent<Soilder>();
        Assert.True(Scene.RunUntil(() => soldier.StartAttacking));
        Assert.Equal(0, g.transform.position.y);
        // Only spawn_1 to spawn_4, at x -150 to 30, are measured; the soldier attacks from 145 to
        // 150 away from the nearest of them.
        var nearest = Enumerable.Range(1, 4).Min(i => Vector3.Distance(g.transform.position, Battle.Player.transform.Find("spawn_" + i).position));
        Assert.InRange(nearest, 145, 150);
        Assert.True(Scene.RunUntil(() => PlayerScript.Life < 100, 200));
        // Life 99 and armor 48 are a hit of 3 split by the two-thirds armor rule: 2 from armor 50
        // and 1 from life 100.
        Assert.Equal((99, 48), (PlayerScript.Life, PlayerScript.Armor));

        Battle.Hit(g, 10);
        Host.Frame();
        // The kill is counted while the soldier still exists. It is removed within 60 frames, 1.2
        // s, and the count stays 1, so the removal is not counted again.
        Assert.Equal(1, Battle.Score.SoildersKilled);
        Assert.True(g);
        Assert.True(Scene.RunUntil(() => !g, 60));
        Assert.Equal(1, Battle.Score.SoildersKilled);
    }

    [Fact]
    public void TankDrivesAtThePlayerStopsAndFiresAndExplodesWhenShotDown()
    {
        Battle.Build();
        Battle.Spawner(0, 0, 600, c => (c.CreateTank, c.Tank) = (true, Battle.Tank().transform));
        GameObject g = null;
        Assert.True(Scene.RunUntil(() => (g = Battle.Made("Tank")) != null));
        var tank = g.GetComponent<Tank>();
        Assert.True(Scene.RunUntil(() => tank.StartAttacking));
        // Spawned 600 ahead, the tank stops 140 to 150 from the player before attacking.
        Assert.InRange(Battle.ToPlayer(g), 140, 150);
        // Its AudioSource is not playing once it has stopped to attack.
        Assert.False(g.audio.isPlaying);
        var stopped = g.transform.position;
        Assert.True(Scene.RunUntil(() => PlayerScript.Life < 100, 200));
        // The position is compared exactly, so the tank must not move at all while firing.
        Assert.Equal(stopped, g.transform.position);
        // The tank's bullet leaves the shared Explosion on reaching the player.
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));

        Battle.ShootDown(g);
        // One frame after ShootDown's last hit the tank is gone and counted once.
        Host.Frame();
        Assert.False(g);
        Assert.Equal(1, Battle.Score.TanksKilled);
    }

    [Fact]
    public void CarDropsItsSoldiersAndDrivesBackOrIsShotDown()
    {
        Battle.Build();
        Battle.Spawner(0, 0, 1000, c => (c.CreateSoildersCar, c.SoildersCar) = (true, Car()));
        // Two car spawners stand 400 apart at z 1000. The first car is followed and the second is
        // shot down to check the kill.
        Battle.Spawner(400, 0, 1000, c => (c.CreateSoildersCar, c.SoildersCar) = (true, Car()));
        // Waiting for the second clone means both exist; index 0 is then the car that is followed.
        Assert.True(Scene.RunUntil(() => Battle.Made("Car", 1) != null));
        var (g, target) = (Battle.Made("Car"), Battle.Made("Car", 1));
        Battle.ShootDown(target);
        Host.Frame();
        Assert.False(target);
        Assert.Equal(1, Battle.Score.CarsKilled);

        var car = g.GetComponent<Car>();
        Assert.True(Scene.RunUntil(() => car.WalkToSpawn == "Stay"));
        // The car halts 45 to 50 short of CarPlace_1, at (0, 0, 400), when WalkToSpawn turns to
        // Stay.
        Assert.InRange(Vector3.Distance(g.transform.position, GameObject.Find("CarPlace_1").transform.position), 45, 50);
        Assert.True(Scene.RunUntil(() => car.WalkToSpawn == "Forward"));
        Assert.NotNull(Battle.Made("Soldier", 1));
        // Indexes 0 and 1 exist and 2 does not, so exactly two Soldier clones exist by then.
        Assert.Null(Battle.Made("Soldier", 2));
        // Driving back, the car is removed within 600 frames, 12 s, and CarsKilled stays 1, so
        // leaving is not counted as a kill.
        Assert.True(Scene.RunUntil(() => !g, 600));
        Assert.Equal(1, Battle.Score.CarsKilled);
    }

    static Transform Car()
    {
        var g = Battle.Enemy("Car", "enemy_car", 10, typeof(SphereCollider), typeof(Car));
        var c = g.GetComponent<Car>();
        (c.StartMoving, c.Explosion, c.SmokeEffect) = (true, Battle.Explosion, Battle.Smoke);
        // Its soldier spawner rides 30 to the side of the car.
        Battle.Carrier(g, "Soilders_Create", false, 30, 0, 0);
        return g.transform;
    }

    [Fact]
    public void HelicopterApproachesFiresInRangeRetreatsAndFallsWhenShotDown()
    {
        Battle.Build();
        Battle.Spawner(0, 100, 1300, c => (c.CreateHelecopter, c.Helecopter) = (true, Helicopter()));
        GameObject g = null;
        Assert.True(Scene.RunUntil(() => (g = Battle.Made("Helicopter")) != null));
        // The first bullet clone appears while the helicopter is 1090 to 1100 from the player, so
        // it opens fire from about that range.
        Assert.True(Scene.RunUntil(() => GameObject.Find("Bullet(Clone)") != null));
        Assert.InRange(Battle.ToPlayer(g), 1090, 1100);
        var heli = g.GetComponent<Helecopters>();
        Assert.True(Scene.RunUntil(() => !heli.WalkToPlayer));
        // It stops approaching 390 to 400 from the player.
        Assert.InRange(Battle.ToPlayer(g), 390, 400);
        Assert.True(PlayerScript.Life < 100);
        Host.Frames(150);
        var life = PlayerScript.Life;
        var away = Battle.ToPlayer(g);
        Host.Frames(200);
        // After 150 more frames (3 s) the distance is taken. 200 frames (4 s) later it is more
        // than 100 further away and has done no more damage.
        Assert.True(Battle.ToPlayer(g) > away + 100);
        Assert.Equal(life, PlayerScript.Life);

        Battle.ShootDown(g);
        Host.Frame();
        Assert.False(g);
        Assert.Equal(1, Battle.Score.AirplanesKilled);
    }

    static Transform Helicopter()
    {
        var g = Battle.Enemy("Helicopter", "enemy", 15, typeof(SphereCollider), typeof(Helecopters));
        var h = g.GetComponent<Helecopters>();
        (h.StartMoving, h.Explosion, h.FireEffect, h.SmokeEffect, h.Bullet) = (true, Battle.Explosion, Battle.FireEffect, Battle.Smoke, Battle.Bullet);
        // The fire pointer is 10 below and 20 ahead of the helicopter.
        h.FirePointer = Battle.At(Scene.Make("FirePointer", g), 0, -10, 20).transform;
        return g.transform;
    }

    [Fact]
    public void TroopHelicopterDescendsUnloadsAndLeavesOrIsShotDown()
    {
        Battle.Build();
        Battle.Spawner(0, 300, 1500, c => (c.CreateSoilderHelecopter, c.SoilderHelecopter) = (true, TroopHelicopter()));
        // Both helicopters start 300 high and 1500 ahead, 400 apart.
        Battle.Spawner(400, 300, 1500, c => (c.CreateSoilderHelecopter, c.SoilderHelecopter) = (true, TroopHelicopter()));
        Assert.True(Scene.RunUntil(() => Battle.Made("TroopHelicopter", 1) != null));
        var (g, target) = (Battle.Made("TroopHelicopter"), Battle.Made("TroopHelicopter", 1));
        Battle.ShootDown(target);
        Host.Frame();
        Assert.False(target);
        Assert.Equal(1, Battle.Score.AirplanesKilled);

        var heli = g.GetComponent<Helecopter_Soilders>();
        Assert.True(Scene.RunUntil(() => heli.WalkToSpawn == "Stay"));
        // In Stay it has come down from 300 to a height between 47 and 50.
        Assert.InRange(g.transform.position.y, 47, 50);
        Assert.True(Scene.RunUntil(() => heli.WalkToSpawn == "Back"));
        Assert.NotNull(Battle.Made("Soldier", 1));
        // As with the car, exactly two Soldier clones exist.
        Assert.Null(Battle.Made("Soldier", 2));
        var low = g.transform.position;
        Host.Frames(100);
        // Climbing away, it rises more than 50 within 100 frames, 2 s.
        Assert.True(g.transform.position.y > low.y + 50);
        // It is removed within 800 frames, 16 s, without adding a kill.
        Assert.True(Scene.RunUntil(() => !g, 800));
        Assert.Equal(1, Battle.Score.AirplanesKilled);
    }

    static Transform TroopHelicopter()
    {
        var g = Battle.Enemy("TroopHelicopter", "enemy", 15, typeof(SphereCollider), typeof(Helecopter_Soilders));
        var h = g.GetComponent<Helecopter_Soilders>();
        (h.StartMoving, h.Explosion, h.SmokeEffect) = (true, Battle.Explosion, Battle.Smoke);
        // The soldier spawner sits 30 to the side and 10 below.
        Battle.Carrier(g, "Soilders_Create", false, 30, -10, 0);
        return g.transform;
    }

    [Fact]
    public void BoatSailsInUnloadsATankAndLeavesOrIsShotDown()
    {
        Battle.Build();
        // SoilderCount 1 replaces Spawner's 2, and each boat brings one tank.
        Battle.Spawner(0, 0, 1200, c => (c.CreateBoat, c.Boats, c.SoilderCount) = (true, Boat(), 1));
        Battle.Spawner(400, 0, 1200, c => (c.CreateBoat, c.Boats, c.SoilderCount) = (true, Boat(), 1));
        Assert.True(Scene.RunUntil(() => Battle.Made("Boat", 1) != null));
        var (g, target) = (Battle.Made("Boat"), Battle.Made("Boat", 1));
        Battle.ShootDown(target);
        Host.Frame();
        Assert.False(target);
        Assert.Equal(1, Battle.Score.BoatsKilled);

        var boat = g.GetComponent<Boat_Script>();
        Assert.True(Scene.RunUntil(() => boat.WalkToSpawn == "Stay"));
        // The boat halts 45 to 50 short of BoatPlace_1, 600 ahead.
        Assert.InRange(Vector3.Distance(g.transform.position, GameObject.Find("BoatPlace_1").transform.position), 45, 50);
        // It sails away and is removed the frame it comes within 150 of BoatFinalPlace, before its 10 s timer.
        Assert.True(Scene.RunUntil(() => boat.WalkToSpawn == "Forward"));
        float left = Time.time;
        var last = g.transform.position;
        // last keeps the boat's position from the final frame it still existed.
        Assert.True(Scene.RunUntil(() => { if (g) last = g.transform.position; return !g; }));
        Assert.InRange(Vector3.Distance(last, GameObject.Find("BoatFinalPlace").transform.position), 150, 152);
        Assert.InRange(Time.time - left, 3, 9);
        var tank = Battle.Made("Tank");
        Assert.NotNull(tank);
        // Exactly one tank was unloaded, and it stays under Enemys after the boat leaves.
        Assert.Null(Battle.Made("Tank", 1));
        Assert.Equal(1, Battle.Score.BoatsKilled);
        // The unloaded tank goes on to attack like a spawned one.
        Assert.True(Scene.RunUntil(() => tank.GetComponent<Tank>().StartAttacking));
    }

    static Transform Boat()
    {
        var g = Battle.Enemy("Boat", "enemy", 15, typeof(SphereCollider), typeof(Boat_Script));
        var b = g.GetComponent<Boat_Script>();
        (b.StartMoving, b.Explosion, b.SmokeEffect) = (true, Battle.Explosion, Battle.Smoke);
        // The tank spawner sits 40 ahead of the boat's origin.
        Battle.Carrier(g, "Create_Tanks", true, 0, 0, 40);
        return g.transform;
    }

    [Fact]
    public void ShipClosesInFiresShellsThatHitThePlayerAndSinksWhenShotDown()
    {
        Battle.Build();
        Battle.Spawner(0, 0, 2300, c => (c.CreateShip, c.Ships) = (true, Ship()));
        GameObject g = null;
        Assert.True(Scene.RunUntil(() => (g = Battle.Made("Ship")) != null));
        var ship = g.GetComponent<Ship_Script>();
        Assert.True(Scene.RunUntil(() => ship.StartAttacking));
        // Spawned 2300 away, the ship starts attacking 2195 to 2200 from the player, after closing
        // about 100.
        Assert.InRange(Battle.ToPlayer(g), 2195, 2200);
        // A shell may take up to 1000 frames, 20 s, to reach the player.
        Assert.True(Scene.RunUntil(() => PlayerScript.Life < 100, 1000));
        // Life 93 and armor 36 are a hit of 21 under the two-thirds rule: 14 from armor 50 and 7
        // from life 100.
        Assert.Equal((93, 36), (PlayerScript.Life, PlayerScript.Armor));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));

        Battle.ShootDown(g);
        Host.Frames(2);
        Assert.Equal(1, Battle.Score.ShipsKilled);
        // Two frames after the kill the ship is counted and already below y 0, so it sinks before
        // it is removed rather than vanishing at once.
        Assert.True(g.transform.position.y < 0);
        // It is removed within 100 frames, 2 s, and still counted once.
        Assert.True(Scene.RunUntil(() => !g, 100));
        Assert.Equal(1, Battle.Score.ShipsKilled);
    }

    static Transform Ship()
    {
        var g = Battle.Enemy("Ship", "enemy", 20, typeof(SphereCollider), typeof(Ship_Script));
        var s = g.GetComponent<Ship_Script>();
        (s.StartMoving, s.Explosion, s.Water_Exp, s.SmokeEffect, s.FireEffect, s.Bullet) = (true, Battle.Explosion, Battle.Explosion, Battle.Smoke, Battle.FireEffect, Battle.Shell);
        // The fire pointer is 40 up and 30 ahead of the ship.
        s.FirePointer = Battle.At(Scene.Make("FirePointer", g), 0, 40, 30).transform;
        return g.transform;
    }
}
