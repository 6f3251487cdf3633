using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AttackTests : ShipScene
{
    [Fact]
    public void SpaceFiresTheShotAtTheCountdownRateAndTheShotDamagesAMeteor()
    {
        GameObject shot = Prefab("Shot", "Shoot", out Transform shotPivot);
        Add<Shoot01>(shot, "shootDamage", 1, "tempoDeVida", 5f, "curTempoDeVida", 1f, "speed", 500,
            "feedbackShoot", Asset("ShotFeedback"), "pivotFeedbackShoot", shotPivot);
        Play play = BuildPlay(ship: ShipPrefab(shot.transform));
        // The meteor's health of 2 means two hits are needed, so one shot alone must not remove
        // it.
        GameObject meteor = Enemy<Meteoro>("Enemy", 0, 2, health: 2);

        EngineHost.Press(KeyCode.Space);
        Frames(50);

        // Fired at frames 1, 14, 27 and 40; the first two hit the meteor (health 2) and are gone.
        Assert.True(meteor == null);
        // Four shots were fired and the two that hit the meteor are gone, so 4 - 2 leaves 2
        // clones.
        Assert.Equal(2, Count("Shoot", "Shot(Clone)"));
        Assert.Equal("10", play.Game.scoreText.text);
    }

    [Fact]
    public void AfterABoxGunPickupTheTouchAttackFiresTheNewGun()
    {
        GameObject prefab = ShipPrefab();
        Arm(prefab);
        Play play = BuildPlay(ship: prefab);
        Frames(1);
        // This fires through the touch controller rather than a key, which is the path the pickup
        // must redirect.
        play.Controller.SetIsAttack(1);
        Frames(1);
        Assert.Equal(1, Count("Shoot", "A1(Clone)"));
        Box<BoxGun>(play.Ship.transform.position);
        // Thirteen frames are one shot interval, the same 13-frame gap as in the first test's
        // schedule of shots.
        Frames(13); // timeShoot 0.25 s
        int gun = play.Ship.GetComponent<AttackPlayer>().tiroAtual;
        // The new gun is picked at random, so only its range is fixed; gun 1 is excluded because
        // the old weapon must have changed.
        Assert.InRange(gun, 2, 29);
        Assert.Equal(1, Count("Shoot", "A" + gun + "(Clone)"));
        // The shot fired before the pickup is still in flight, so exactly one A1 clone remains
        // beside the new gun's shot.
        Assert.Equal(1, Count("Shoot", "A1(Clone)"));
    }

    [Theory]
    [InlineData(false, 2, 1)]
    [InlineData(false, 0, 0)]
    [InlineData(true, 2, 1)]
    public void TheSavedSpecialFiresOncePerPressSpendingOneAmmo(bool touch, int ammo, int fired)
    {
        // Saved index 1 selects the second entry of especials, so Special1 must fire and Special0
        // never.
        PlayerPrefs.SetInt("SpecialAtual", 1);
        GameObject prefab = ShipPrefab();
        EngineHost.Set(prefab.GetComponent<Player>(), "ammo", ammo);
        EngineHost.Set(prefab.GetComponent<AttackPlayer>(), "especials", new[] { Asset("Special0", "Shoot"), Asset("Special1", "Shoot") });
        Play play = BuildPlay(ship: prefab);
        GameObject[] slots = Enumerable.Range(0, 3).Select(i => Obj("Slot" + i)).ToArray();
        Add<UpdateAmmoUI>(Obj("AmmoUI"), "isAmmoSlot", true, "ammoSlot", slots);
        Frames(1);
        // Both inputs must give the same result, as the two cases with 2 ammo show.
        if (touch) play.Controller.SetIsEspecial(1); else EngineHost.Press(KeyCode.LeftShift);
        Frames(5);
        Assert.Equal(fired, Count("Shoot", "Special1(Clone)"));
        Assert.Equal(0, Count("Shoot", "Special0(Clone)"));
        Assert.Equal(ammo - fired, play.Ship.GetComponent<Player>().ammo);
        // Exactly one slot stays active, the one whose index equals the ammo left: 2 ammo and 1
        // shot leave slot 1, while 0 ammo leaves slot 0.
        Assert.Equal(new[] { ammo - fired }, Enumerable.Range(0, 3).Where(i => slots[i].activeSelf));
    }

    [Theory]
    [InlineData("Enemy01")]
    [InlineData("EnemyPat")]
    public void Shoot01DamagesEnemy01AndEnemyPatWhichAwardTheirScore(string tag)
    {
        Play play = BuildPlay();
        GameObject enemy = tag == "Enemy01" ? Enemy<Enemy01>(tag, 0, 2, health: 2) : Enemy<EnemyPat>(tag, 0, 2, health: 2);
        Shot(0, 2);
        Frames(1);
        Assert.True(enemy != null);
        Shot(0, 2);
        // Two hits land in the same step before the destroy runs; the score of 10 and a single
        // Boom show the kill is counted only once.
        Shot(0, 2); // a second hit in the same step, before the destroy
        Frames(1);
        Assert.True(enemy == null);
        Assert.Equal("10", play.Game.scoreText.text);
        Assert.Equal(1, Count("Untagged", "Boom(Clone)"));
    }

    [Fact]
    public void Shoot01FliesUpAndExpiresIntoAFeedbackThatExpiresToo()
    {
        GameObject shot = Shot(0, 0, speed: 100);
        Shoot01 shoot = shot.GetComponent<Shoot01>();
        // This pairs with the 26 frames below, which must run past the half second of life.
        shoot.curTempoDeVida = 10; // 5 / 10: half a second
        shoot.feedbackShoot = Add<FeedBackShoot>(Prefab("Spark"), "lifeTime", 0.2f).transform;
        Frames(20);
        Assert.True(shot.transform.position.y > 0.5f);
        Frames(6);
        Assert.True(shot == null);
        Assert.Equal(1, Count("Untagged", "Spark(Clone)"));
        Frames(15);
        // The spark's lifeTime of 0.2 s ends well within 15 more frames.
        Assert.Equal(0, Count("Untagged", "Spark(Clone)"));
    }

    /// <summary>
    /// Builds a splitting shot tagged Shoot with two child spawn pivots and the Half prefab. The
    /// optional fields are applied after the defaults, so they override them.
    /// </summary>
    static GameObject Splitter<T>(float x, float y, int speed, params object[] fields) where T : Component, new()
    {
        GameObject go = Body(typeof(T).Name, "Shoot", x: x, y: y);
        Add<T>(go, "shootDamage", 1, "tempoDeVida", 5f, "curTempoDeVida", 1f, "speed", speed, "feedbackShoot", Asset("Spark"), "pivotFeedbackShoot", go.transform,
            "shoot11Double", Asset("Half", "Shoot"), "pivotSpawn01", Obj("p1", parent: go.transform).transform, "pivotSpawn02", Obj("p2", parent: go.transform).transform);
        Set(go.GetComponent<T>(), fields);
        return go;
    }

    /// <summary>
    /// Angles are rounded and sorted so that the order of spawning does not matter. Because the
    /// engine reads z back in 0..360, a half pointing at -90 degrees shows as 270.
    /// </summary>
    static double[] HalfAngles() => GameObject.FindGameObjectsWithTag("Shoot").Where(go => go.name == "Half(Clone)")
        .Select(go => Math.Round(go.transform.eulerAngles.z)).OrderBy(z => z).ToArray();

    [Fact]
    public void Shoot11HittingTwoMeteorsAtOnceSplitsOnlyOnceSidewaysAndDamagesBoth()
    {
        Play play = BuildPlay();
        Enemy<Meteoro>("Enemy", 0.4f, 2);
        Enemy<Meteoro>("Enemy", -0.4f, 2);
        // Speed 0 keeps the shot in place, overlapping both meteors in the same step.
        GameObject shot = Splitter<Shoot11>(0, 2, 0);
        Frames(1);
        Assert.True(shot == null);
        // A single pair of halves at 90 and 270 proves one sideways split, even though two meteors
        // were hit; the score of 20 shows both were damaged.
        Assert.Equal(new[] { 90.0, 270.0 }, HalfAngles());
        Assert.Equal("20", play.Game.scoreText.text);
    }

    [Fact]
    public void Shoot11_1PassesThroughWhatItTouchesWhileImmuneAndSplitsOnTheNextHit()
    {
        Play play = BuildPlay();
        GameObject near = Enemy<Meteoro>("Enemy", 0, 0.5f);
        GameObject far = Enemy<Meteoro>("Enemy", 0, 3);
        // speed 250 gives 5 units a second: the near meteor is left at 0.3 s, when the immunity ends; the far one is met at 0.4 s.
        Splitter<Shoot11_1>(0, 0, 250, "imuneTime", 0.3f, "speedImuneTime", 1f);
        Frames(30);
        Assert.True(near != null && far == null);
        Assert.Equal(new[] { 90.0, 270.0 }, HalfAngles());
    }

    [Fact]
    public void ShootPlusFansItsShotsFromTheInitialAngleAndIsGone()
    {
        GameObject plus = Obj("ShootPlus");
        Add<ShootPlus>(plus, "lifeTime", 5f, "shoot", Asset("Ray", "Shoot"), "pivot", Obj("pivot", parent: plus.transform).transform,
            "valorShoots", 3, "initialAngle", 80f, "adicionalAngle", 10f);
        Frames(3);
        Assert.True(plus == null);
        double[] angles = GameObject.FindGameObjectsWithTag("Shoot").Select(go => Math.Round(go.transform.eulerAngles.z)).ToArray();
        // The shots fan out from initialAngle in steps of adicionalAngle: 80, 80 + 10 and 80 + 20
        // for valorShoots 3.
        Assert.Equal(new[] { 80.0, 90.0, 100.0 }, angles);
    }

    static Transform PivotAt(GameObject go, float x) => Obj("pivot", parent: go.transform, x: x).transform;

    [Fact]
    public void Shoot06SpawnsAShotAtEachPivotAndSpawner12SpawnsPairsOnItsTimer()
    {
        GameObject six = Obj("Shoot06");
        Add<Shoot06>(six, "lifeTime", 0.5f, "shoot01", Asset("S1", "Shoot"), "shoot02", Asset("S2", "Shoot"), "shoot03", Asset("S3", "Shoot"),
            "pivot01", PivotAt(six, -1), "pivot02", PivotAt(six, 0), "pivot03", PivotAt(six, 1));
        GameObject spawner = Obj("Spawner12");
        Add<Spawner12>(spawner, "shoot", Asset("S12", "Shoot"), "pivotSpawn01", PivotAt(spawner, -1), "pivotSpawn02", PivotAt(spawner, 1), "timeSpawn", 0.5f);
        // Each of the five frames lasts 0.25 s here instead of the usual step.
        Frames(5, 0.25f);
        // Shoot06 goes 0.5 s after its Start; Spawner12 fires at once, then every 0.5 s: frames 1, 3 and 5.
        Assert.True(six == null);
        Assert.Equal(new[] { -1f, 0f, 1f }, new[] { "S1(Clone)", "S2(Clone)", "S3(Clone)" }.Select(n => GameObject.Find(n).transform.position.x));
        // Spawner12 fires three times with two pivots each, so 3 × 2 gives 6 clones.
        Assert.Equal(6, Count("Shoot", "S12(Clone)"));
    }

    [Fact]
    public void ShootAlienBurstsIntoThreeShotsOnAnEnemyOnly()
    {
        BuildPlay();
        Enemy<Meteoro>("Enemy", 0, 2);
        GameObject alien = Body("ShootAlien", "Shoot", y: 2);
        Add<ShootAlien>(alien, "shootSpawn", EngineHost.Prefab(Obj("Burst", "Shoot")), "pivotShoot", alien.transform);
        // A second body at the same point must not add another burst of three.
        Body("Planet", y: 2);
        Frames(1);
        Assert.Equal(3, Count("Shoot", "Burst(Clone)"));
    }

    [Fact]
    public void ShootBoxLifeFliesUpAndExpiresIntoItsTwoFeedbacks()
    {
        GameObject shot = Body("ShootBoxLife", "Shoot");
        Add<ShootBoxLife>(shot, "tempoDeVida", 1f, "curTempoDeVida", 1f, "speed", 10, "feedbackShoot", Asset("Spark"),
            "feedback02Shoot", Asset("Spark2"), "pivotFeedbackShoot", shot.transform);
        // Three steps of 0.25 s give 0.75 s, under the one-second life; the fourth step reaches
        // it.
        Frames(3, 0.25f);
        Assert.True(shot.transform.position.y > 0);
        Frames(1, 0.25f);
        Assert.True(shot == null);
        // Expiring leaves one clone of each feedback, two in all.
        Assert.Equal(2, Count("Untagged", "Spark(Clone)") + Count("Untagged", "Spark2(Clone)"));
    }

    [Fact]
    public void BumerangueGoesUpThenTurnsAsideAndIsPulledBack()
    {
        GameObject shot = Body("Bumerangue", "Shoot");
        Rigidbody2D body = shot.GetComponent<Rigidbody2D>();
        Add<Bumerangue>(shot, "rig", body, "speedEmbalo", 100f, "timeIda", 0.2f, "speedIda", 50, "speedVolta", 50);
        Frames(10);
        // During the 0.2 s outward phase the shot moves only up.
        Assert.True(shot.transform.position.y > 0 && body.velocity.x == 0);
        float upward = body.velocity.y;
        Frames(10);
        // Once turned, the shot drifts to negative x and its upward speed has fallen from the
        // recorded value.
        Assert.True(body.velocity.x < 0 && body.velocity.y < upward);
    }
}
