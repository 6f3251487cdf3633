using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Creates a pivot under go at go's y and at go's x plus the given offset.
    /// </summary>
    static Transform Child(GameObject go, float x = 0)
        => Obj("pivot", parent: go.transform, x: go.transform.position.x + x, y: go.transform.position.y).transform;

    /// <summary>
    /// Gives an Enemy01 working defaults; the pairs in fields are applied afterwards and replace
    /// any default they name.
    /// </summary>
    static Enemy01 Enemy(float y, params object[] fields)
    {
        GameObject go = Body("Enemy", "Enemy", y: y);
        var enemy = Add<Enemy01>(go, "health", 2, "score", 10, "enemyDamage", 2, "lifeTime", 100f, "speedLifeTime", 1f,
            "explosion", Prefab("Explosion").transform, "pivotExplosion", Child(go), "cristal", Prefab("Cristal", "Cristal").transform);
        Set(enemy, fields);
        return enemy;
    }

    /// <summary>
    /// Counts only spawned crystal clones, never the prefab itself.
    /// </summary>
    static int Crystals() => Count("Cristal", "Cristal(Clone)");

    [Fact]
    public void EnemyKilledByDamageScoresDropsACrystalAndTheWinnerPanelAndUnlocksFirstKill()
    {
        Play play = BuildPlay();
        Enemy01 enemy = Enemy(2, "isSpawnShowWinnerPanel", true, "showWinnerPanel", Prefab("ShowWinnerPanel").transform);
        Frames(1);

        // With health 2, one point of damage leaves the enemy alive.
        enemy.TakeDamage(1);
        Assert.True(enemy != null);
        enemy.TakeDamage(1);
        // The destroy takes effect only once a frame has run, so the null check comes after it.
        Frames(1);

        Assert.True(enemy == null);
        Assert.Equal("10", play.Game.scoreText.text);
        Assert.Equal(1, Crystals());
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.NotNull(GameObject.Find("ShowWinnerPanel(Clone)"));
        SteamUserStats.GetAchievement("FirstKill", out bool done);
        Assert.True(done);
    }

    [Fact]
    public void EnemyTouchingTheShipHurtsItAndDiesWithoutScoreOrCrystal()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        Enemy01 enemy = Enemy(-3.5f); // overlaps the ship spawned at y -4
        Frames(2);
        Assert.True(enemy == null);
        // The ship starts at 5 health, as the untouched shield case below shows, and enemyDamage 2
        // leaves 3.
        Assert.Equal(3f, play.Ship.GetComponent<Player>().health);
        Assert.Equal(0, play.Game.totalScore);
        Assert.Equal(0, Crystals() + play.Game.myCristals); // a crystal would land on the ship
    }

    [Theory, InlineData(true, 2), InlineData(false, 1)]
    public void DuplicateEnemySplitsIntoCopiesAtItsPivots(bool isPivot02, int copies)
    {
        Play play = BuildPlay();
        Enemy01 enemy = Enemy(2, "health", 1, "isDuplicate", true, "isPivot02", isPivot02, "duplicate", Prefab("Small", "Enemy").transform,
            "feedbackDeath", Prefab("Puff").transform);
        EngineHost.Set(enemy, "pivotDuplicate01", Child(enemy.gameObject, -1));
        EngineHost.Set(enemy, "pivotDuplicate02", Child(enemy.gameObject, 1));
        EngineHost.Set(enemy, "pivotFeedbackDeath", enemy.pivotExplosion);
        Frames(1);

        enemy.TakeDamage(1);
        Frames(1);

        Assert.Equal(copies, Count("Enemy", "Small(Clone)"));
        // Splitting still awards the score and drops one crystal, like a plain kill.
        Assert.Equal("10", play.Game.scoreText.text);
        Assert.Equal(1, Crystals());
    }

    [Fact]
    public void ShooterEnemyFiresOnItsTimerAndLeavesQuietlyAtTheEndOfItsLife()
    {
        Play play = BuildPlay();
        Enemy01 enemy = Enemy(2, "lifeTime", 1f, "speedLifeTime", 4f, "isShooter", true, "shoot", Prefab("Shot", "ShootEnemy").transform,
            "timeShoot", 0.05f);
        enemy.pivotShoot = enemy.pivotExplosion;

        Frames(12); // shots at frames 1, 4, 7, 10; life 1 falls by 4 a second, to 0.04
        Assert.Equal(4, Count("ShootEnemy", "Shot(Clone)"));
        // Frame 13 takes another 4 × 0.02 = 0.08 off the remaining 0.04, ending the life. Expiring
        // this way gives no score and no crystal.
        Frames(1);
        Assert.True(enemy == null);
        Assert.Equal(0, play.Game.totalScore);
        Assert.Equal(0, Crystals());
    }

    [Fact]
    public void PatrolBossIgnoresABarrierDuringItsIntroAndTurnsAtOneAfter()
    {
        GameObject boss = Body("Boss", "Enemy");
        Rigidbody2D rig = boss.GetComponent<Rigidbody2D>();
        Add<EnemyPat>(boss, "rigEnemy", rig, "speedRig", 4f, "timeIntro", 0.05f, "lifeTime", 100f);
        // This barrier sits on the boss's own spot during its 0.05 s intro and must not turn it.
        Obj("Barrera", "Barrera").AddComponent<CircleCollider2D>();

        Frames(3);
        // Seed 1 makes Random.Range(1, 3) give 1: the boss starts to the right.
        Assert.Equal(4, rig.velocity.x);
        // A second barrier is placed to the right, in the path the boss is taking, after the intro
        // is over.
        Obj("Barrera", "Barrera", x: 3).AddComponent<CircleCollider2D>();
        Frames(30);
        Assert.Equal(-4, rig.velocity.x);
    }

    [Fact]
    public void MeteorShowsOneOfItsSpritesTurnsAndDropsACrystalOnlyOnSpriteFour()
    {
        BuildPlay();
        Sprite[] sprites = Enumerable.Range(0, 5).Select(_ => new Sprite()).ToArray();
        Transform cristal = Prefab("Cristal", "Cristal").transform;
        Meteoro[] meteors = Enumerable.Range(0, 10).Select(i =>
        {
            GameObject go = Body("Meteor", "Enemy", x: i * 2);
            go.AddComponent<SpriteRenderer>();
            return Add<Meteoro>(go, "isTrocaSprite", true, "sprite", sprites, "health", 1, "explosion", Prefab("Explosion").transform,
                "pivotExplosion", Child(go), "rotationMeteor", go.transform, "speedRotationMeteoro", 100f, "lifeTime", 100f, "cristal", cristal);
        }).ToArray();

        Frames(5);
        // Rotating at 100 degrees a second for 5 frames of 0.02 s gives 100 × 0.1 = 10 degrees.
        Assert.All(meteors, m => Assert.Equal(10, m.transform.eulerAngles.z, 3));
        int fours = meteors.Count(m => m.GetComponent<SpriteRenderer>().sprite == sprites[4]);
        Assert.All(meteors, m => Assert.Contains(m.GetComponent<SpriteRenderer>().sprite, sprites));
        Assert.InRange(fours, 1, 9); // both branches taken under seed 1
        foreach (Meteoro m in meteors) m.TakeDamage(1);
        Frames(1);
        // Each meteor showing sprite 4 drops one crystal and the others drop none, so the two
        // counts match.
        Assert.Equal(fours, Crystals());
    }

    [Fact]
    public void FollowerChasesTheShipUntilItsStoppingDistance()
    {
        // The Player-tagged object at the origin is the target being chased.
        Obj("Ship", "Player");
        GameObject enemy = Obj("Follower", y: 5);
        Add<EnemyFollow>(enemy, "speed", 25f, "stopingDistance", 2f);
        Frames(20);
        // At 25 units a second, 20 frames could cover 10 units, so the enemy must have stopped
        // near the 2-unit stopping distance rather than run out of frames.
        Assert.InRange(enemy.transform.position.y, 1.5f, 2f);
    }

    [Fact]
    public void EnemyDriftsSidewaysAndAfterItsIntroBobsDownAndUp()
    {
        GameObject enemy = Body("Enemy", "Enemy");
        Rigidbody2D rig = enemy.GetComponent<Rigidbody2D>();
        Add<EnemySpeedHori>(enemy, "speedH", -50f);
        Add<EnemyUpDown>(enemy, "introUpDown", 0.05f, "timeUpDown", 0.05f, "speedUpDown", 1f, "speedRig", 50f);

        // The intro ends at step 3; the turns come every 3 steps: down at step 3, up at step 6.
        Frames(2);
        // The expected values equal the speeds of 50 times the 0.02 s step: -50 gives -1 sideways,
        // while the vertical speed stays 0 until the intro ends.
        Assert.Equal(new Vector2(-1, 0), rig.velocity);
        Frames(2);
        Assert.Equal(new Vector2(-1, -1), rig.velocity);
        Frames(2);
        Assert.Equal(new Vector2(-1, 1), rig.velocity);
    }

    [Fact]
    public void AutoShooterFiresOnlyItsEnabledGun()
    {
        GameObject enemy = Obj("Shooter");
        Add<AutoShootEnemy>(enemy, "shoot01", Prefab("Shot", "ShootEnemy"), "timeShoot01", 0.05f, "pivotShoot01", Child(enemy), "isShoot02", false);
        // A 0.05 s timer is 2.5 frames, so shots come on every third frame: 1, 4, 7 and 10.
        Frames(10);
        Assert.Equal(4, Count("ShootEnemy", "Shot(Clone)"));
    }

    [Theory, InlineData("Player", 4f), InlineData("AjuShild", 5f)]
    public void EnemyShotBreaksOnTheShipOrADroneShield(string target, float health)
    {
        Play play = BuildPlay(ship: ShipPrefab());
        float x = target == "Player" ? 0 : 3;
        // The shield stands at the ship's height but 3 units to the side, so the shot meets it and
        // not the ship.
        if (target == "AjuShild") Body("Shield", "AjuShild", x: x, y: -4);
        GameObject shot = Body("Shot", "ShootEnemy", x: x, y: -3.5f);
        Add<Shoot01Enemy>(shot, "shootDamage", 1, "tempoDeVida", 10f, "curTempoDeVida", 1f,
            "feedbackShoot", Prefab("Spark").transform, "pivotFeedbackShoot", Child(shot));
        Frames(2);
        Assert.True(shot == null);
        Assert.NotNull(GameObject.Find("Spark(Clone)"));
        // The shot does 1 damage, taking the ship from 5 to 4; a shot stopped by the shield leaves
        // 5.
        Assert.Equal(health, play.Ship.GetComponent<Player>().health);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void BossShowsItsParticleAtLowHealth(bool pat)
    {
        GameObject boss = Body("Boss", "Enemy");
        if (pat) Add<EnemyPat>(boss, "health", 5, "lifeTime", 100f, "timeIntro", 100f);
        else Add<Enemy01>(boss, "health", 5, "lifeTime", 100f);
        GameObject particle = Obj("Particle");
        particle.SetActive(false);
        Add<BossPoucaVida>(boss, "particlePoucaVida", particle, "poucaVidaBoss", 3, "isEnemyPat", pat, "isEnemy01", !pat);
        // Both boss types are hit through the same delegate, so the particle logic is checked the
        // same way for each.
        System.Action<int> damage = pat ? boss.GetComponent<EnemyPat>().TakeDamage : boss.GetComponent<Enemy01>().TakeDamage;

        // Health 5 falls to 4, still above the threshold of 3; the second hit reaches 3 and must
        // show the particle.
        damage(1);
        Frames(1);
        Assert.False(particle.activeSelf);
        damage(1);
        Frames(1);
        Assert.True(particle.activeSelf);
    }

    [Fact]
    public void WarningFiresOnItsAnimationEventAndTheEffectsGoAway()
    {
        GameObject warning = Obj("Aviso"), explosion = Obj("Explosion"), empty = Obj("Vazio");
        Add<AvisoShoot>(warning, "shoot", Prefab("Laser", "ShootEnemy").transform, "pivotShoot", Child(warning), "lifeTime", 0.05f);
        Add<Explosion>(explosion);
        Add<ObjVazio>(empty, "lifeTime", 0.05f);
        Frames(1);

        // SendMessage stands in for the animation events that call these methods by name.
        warning.SendMessage("CreateShootAviso");
        explosion.SendMessage("Morrer");
        Frames(1);
        Assert.Equal(1, Count("ShootEnemy", "Laser(Clone)"));
        Assert.True(explosion == null);
        // After two frames only 0.04 s has passed, short of the 0.05 s lifeTime; two more frames
        // reach 0.08 s.
        Assert.True(warning != null && empty != null);
        Frames(2);
        Assert.True(warning == null && empty == null);
    }
}
