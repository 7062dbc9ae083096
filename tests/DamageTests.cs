using System;
using StandIn;
using UnityEngine;
using Xunit;

public class DamageTests
{
    /// <summary>
    /// This is the spot Standing(0, 300) puts a soldier on, so a shot fired here lands on the
    /// target.
    /// </summary>
    static readonly Vector3 Ahead = new Vector3(0, 0, 300);

    /// <summary>A soldier that stands where it is put (not set to move).</summary>
    static Soilder Standing(float x, float z)
    {
        // StartMoving is left at its default, unlike Battle.Soldier, and the collider radius 3
        // matches what Battle.Soldier gives.
        var g = Battle.At(Scene.Make("Target", typeof(CharacterController), typeof(Animation), typeof(Soilder)), x, 0, z);
        g.tag = "enemy_soilder";
        g.GetComponent<CharacterController>().radius = 3;
        return g.GetComponent<Soilder>();
    }

    /// <summary>An RPG rocket of damage 6 whose blast (radius 60) damages enemies.</summary>
    static Transform Rocket()
    {
        var r = Battle.Projectile("Rocket", typeof(RPG_Cannon_Damage));
        var d = r.GetComponent<RPG_Cannon_Damage>();
        (d.Damage, d.Explosion, d.Water) = (6, Scene.Prefab("Blast", typeof(Explosion_Effect), typeof(DestroyUrSelf)).transform, Battle.Explosion);
        return r;
    }

    static GameObject Box(string tag, float x)
    {
        var g = Battle.At(Scene.Make("Box", typeof(SphereCollider), typeof(Rigidbody), typeof(Aid_Star)), x, 0, -300);
        g.tag = tag;
        var box = g.GetComponent<Aid_Star>();
        (box.StarBox, box.AidBox, box.Explosion) = (tag == "star", tag == "aid", Battle.Explosion);
        return g;
    }

    static void Shoot(Transform projectile, GameObject target)
    {
        // With a zero push the rocket appears on the box, and one Host.Frame lets its contact be
        // handled, as in Battle.Hit.
        Battle.Fire(projectile, target.transform.position, Vector3.zero, "Player", 0);
        Host.Frame();
    }

    [Fact]
    public void HitsHurtAndShakeThePlayerBlastsHurtEnemiesInRangeBoxesGiveStarsAndAidAndDeathShowsItsScreen()
    {
        Battle.Build();
        var camera = GameObject.Find("PlayerCamera").transform;
        // The bullet is fired from z 100 toward the player at the origin. A hit of 30 takes
        // two-thirds, 20, from armor 50 and the other 10 from life 100, leaving 90 and 30.
        Battle.Fire(Battle.Bullet, new Vector3(0, 0, 100), new Vector3(0, 0, -10000), "enemy", 30);
        // The wait is at most 50 frames, 1 s at 0.02 s a frame.
        Assert.True(Scene.RunUntil(() => PlayerScript.Life < 100, 50));
        var hit = Time.time;
        Assert.Equal((90, 30), (PlayerScript.Life, PlayerScript.Armor));
        Assert.Equal(("90", "30"), (GameObject.Find("PlayerHealth").guiText.text, GameObject.Find("PlayerArmor").guiText.text));
        // The bullet's impact leaves a clone of Build's Explosion prefab, and the loop below
        // watches its rigidbody.
        var boom = GameObject.Find("Explosion(Clone)");
        var push = boom.rigidbody;
        float shaken = 0, calm = -1, pushed = -1;
        // Each frame records the largest camera offset in x and z, the first time GetHitted clears
        // and the first time the explosion starts to fall, until the explosion is gone; 100 frames
        // allow 2 s.
        Assert.True(Scene.RunUntil(() =>
        {
            shaken = Math.Max(shaken, Math.Abs(camera.localPosition.x) + Math.Abs(camera.localPosition.z));
            if (calm < 0 && !PlayerScript.GetHitted) calm = Time.time;
            if (pushed < 0 && push.velocity.y < 0) pushed = Time.time;
            return !boom;
        }, 100));
        Assert.True(shaken > 0);
        // GetHitted clears 0.3 to 0.36 s after the hit, which is 15 to 18 frames.
        Assert.InRange(calm - hit, 0.3f, 0.36f);
        // After shaking, the camera is back exactly at the rest position Build gave it.
        Assert.Equal(new Vector3(0, 50, 0), camera.localPosition);
        // Measured from the hit, the explosion starts falling 0.2 to 0.24 s later and settles at a
        // y velocity of -3, compared to three decimal places. It is removed 1 to 1.04 s later, in
        // line with its DestroyTime of 1.
        Assert.InRange(pushed - hit, 0.2f, 0.24f);
        Assert.Equal(-3, push.velocity.y, 3);
        Assert.InRange(Time.time - hit, 1, 1.04f);

        var rocket = Rocket();
        // The rocket stops at struck. Near, 40 away, is inside the blast radius of 60, and far,
        // 200 away, is outside it, so struck and near both drop from 10 to 4 while far keeps 10.
        Soilder struck = Standing(0, 300), near = Standing(40, 300), far = Standing(200, 300);
        // The rocket is fired from z 250 toward the soldiers at z 300, with the player as shooter.
        Battle.Fire(rocket, new Vector3(0, 0, 250), new Vector3(0, 0, 10000), "Player", 0);
        Assert.True(Scene.RunUntil(() => struck.life < 10, 30));
        Assert.Equal((4, 4, 10), (struck.life, near.life, far.life));

        // Boxes go at x 100, 200 and 300. Each star box lights the next Earned_Star texture and
        // leaves the one after it dark.
        for (int i = 1; i <= 3; i++)
        {
            Shoot(rocket, Box("star", 100 * i));
            Assert.True(GameObject.Find("Earned_Star" + i).guiTexture.enabled);
            // Build makes only Earned_Star1 to Earned_Star3, so the check for the next star is
            // skipped on the last box.
            Assert.True(i == 3 || !GameObject.Find("Earned_Star" + (i + 1)).guiTexture.enabled);
        }
        Assert.Equal(3, Battle.Score.Stars);
        var aid = Box("aid", -100);
        Shoot(rocket, aid);
        Assert.False(aid);
        // From the 90 left by the first hit, the aid box raises life by 25 to 115, above the
        // starting 100.
        Assert.Equal(115, PlayerScript.Life);
        Assert.Equal("115", GameObject.Find("PlayerHealth").guiText.text);

        // A 400-damage hit is far more than the 115 life and 30 armor left.
        Battle.Fire(Battle.Bullet, new Vector3(0, 0, 100), new Vector3(0, 0, -10000), "enemy", 400);
        var died = GameObject.Find("Died_window").guiTexture;
        Assert.True(Scene.RunUntil(() => died.enabled && died.color.a >= 0.5f, 60));
        // Five more frames show that each death texture's alpha stops between 0.5 and 0.55 rather
        // than rising further.
        Host.Frames(5);
        Assert.Equal((0, 0), (PlayerScript.Life, PlayerScript.Armor));
        Assert.True(GamePlay.StopGame);
        Assert.True(died.gameObject.audio.isPlaying);
        Assert.True(GameObject.Find("MouseCursor").guiTexture.enabled);
        foreach (var name in new[] { "Died_window", "PauseBlackScreen_Died", "Upgrade_Level_Died", "Repeat_Level_Died" })
        {
            var t = GameObject.Find(name).guiTexture;
            Assert.True(t.enabled);
            Assert.InRange(t.color.a, 0.5f, 0.55f);
        }
    }

    [Fact]
    public void ArmorTakesTwoThirdsOfAHitAndLifeAndArmorStopAtZero()
    {
        Battle.Build();
        Host.Frame();
        // With armor 5, life still loses only its share of 10 and armor stops at 0 instead of
        // going negative. With no armor, life takes all 30. From 20, life would go below zero, so
        // it stops at 0.
        foreach (var (armor, life, armorAfter, lifeAfter) in new[] { (5, 100, 0, 90), (0, 100, 0, 70), (0, 20, 0, 0) })
        {
            (PlayerScript.Armor, PlayerScript.Life) = (armor, life);
            Battle.Score.SendMessage("GetBulletDamage", 30);
            Assert.Equal((armorAfter, lifeAfter), (PlayerScript.Armor, PlayerScript.Life));
        }
    }

    [Fact]
    public void NothingTakesDamageAfterDeath()
    {
        Battle.Build();
        // Life is set to 0 before a frame so the game sees the player as dead before the hit
        // arrives.
        PlayerScript.Life = 0;
        Host.Frame();
        Battle.Score.SendMessage("GetBulletDamage", 30);
        // Armor keeps the 50 it has after Build.
        Assert.Equal((0, 50), (PlayerScript.Life, PlayerScript.Armor));
        Assert.Equal("", GameObject.Find("PlayerArmor").guiText.text);
        Assert.False(PlayerScript.GetHitted);

        var soldier = Standing(0, 300);
        Battle.Hit(soldier.gameObject, 10);
        Host.Frame();
        Battle.Hit(soldier.gameObject, 10);
        Host.Frame();
        // Two hits of 10 on a life of 10: the second finds the soldier already dead, so life stays
        // 0 and SoildersKilled stays 1.
        Assert.Equal(0, soldier.life);
        Assert.Equal(1, Battle.Score.SoildersKilled);
    }

    [Fact]
    public void EnemyShotsDoNotHurtEnemiesButPlayerShotsDo()
    {
        Battle.Build();
        var target = Standing(0, 300);
        // Bullets from each enemy tag, plus an enemy shell, are each placed straight onto the
        // soldier.
        foreach (var (projectile, shooter) in new[] { (Battle.Bullet, "enemy"), (Battle.Bullet, "enemy_car"), (Battle.Bullet, "enemy_soilder"), (Battle.Shell, "enemy") })
        {
            var shot = Battle.Fire(projectile, Ahead, Vector3.zero, shooter, 5);
            Host.Frame();
            // Each enemy shot is destroyed by its contact, yet the soldier's life stays at 10.
            Assert.False(shot);
        }
        Assert.Equal(10, target.life);
        Battle.Hit(target.gameObject, 5);
        // A player bullet of 5 does hurt, and life reads 5 right after Hit's frame.
        Assert.Equal(5, target.life);
    }

    [Fact]
    public void BulletsAndShellsExplodeOnAnythingButOtherBullets()
    {
        Battle.Build();
        // Spent sits where a shot is fired and carries the bullets tag; Rock, at z -300, has no
        // tag.
        var spent = Battle.At(Scene.Make("Spent", typeof(SphereCollider)), 0, 0, 300);
        spent.tag = "bullets";
        var rock = Battle.At(Scene.Make("Rock", typeof(SphereCollider)), 0, 0, -300);
        foreach (var projectile in new[] { Battle.Bullet, Battle.Shell })
        {
            // This waits for the previous loop's explosion, which lasts about 1 s, to go, so the
            // null check below sees only this shot's result.
            Assert.True(Scene.RunUntil(() => GameObject.Find("Explosion(Clone)") == null, 60));
            var shot = Battle.Fire(projectile, spent.transform.position, Vector3.zero, "enemy", 5);
            Host.Frames(2);
            // After two frames on the spent bullet, the shot still exists and no explosion was
            // made.
            Assert.True(shot);
            Assert.Null(GameObject.Find("Explosion(Clone)"));
            // The shot is removed by hand, since touching spent did not destroy it.
            UnityEngine.Object.Destroy(shot);
            shot = Battle.Fire(projectile, rock.transform.position, Vector3.zero, "enemy", 5);
            Host.Frame();
            Assert.False(shot);
            Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        }
    }
}
