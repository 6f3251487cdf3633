/*
 * Tests the player's ship in play: movement from keys and touch values, damage and death, pickups
 * from boxes, the crystal pull, shields, camera shake, damage feedback and the health bar.
 * ShipScene builds still enemies, still shots, boxes and gun lists through EngineHost, so a test
 * can put an enemy and a shot on one point and let a few frames resolve the hit. Each test builds
 * its scene, steps whole frames with Frames and then asserts positions, components, PlayerPrefs
 * and UI texts. A frame is 0.02 s, as the timing comments trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Helpers for the ship's tests: still enemies, still shots, boxes, gun lists.</summary>
public abstract class ShipScene : SceneTest
{
    /// <summary>
    /// Creates a named, tagged object, turns it into a prefab through EngineHost and returns its
    /// transform, so components have something to instantiate, such as explosions, sparks and guns.
    /// </summary>
    protected static Transform Asset(string name, string tag = "Untagged") => EngineHost.Prefab(Obj(name, tag)).transform;

    /// <summary>A still Meteoro (tag Enemy), Enemy01 or EnemyPat worth 10 points that drops a "Cristal".</summary>
    protected static GameObject Enemy<T>(string tag, float x, float y, int health = 1) where T : Component, new()
    {
        GameObject go = Body(typeof(T).Name, tag, x: x, y: y);
        // Fields are set by name in pairs. A lifeTime of 100 outlasts every test, and the dropped
        // prefab carries the Cristal tag that the crystal test searches for.
        T enemy = Add<T>(go, "health", health, "score", 10, "explosion", Asset("Boom"), "pivotExplosion", Obj("pivot", parent: go.transform, x: x, y: y).transform,
            "lifeTime", 100f, "speedLifeTime", 1f, "cristal", Prefab("Cristal", "Cristal").transform);
        // Only Meteoro and EnemyPat need extra fields. EnemyPat gets its own Rigidbody2D and an
        // intro time of 100 that no test outlasts.
        if (enemy is Meteoro) EngineHost.Set(enemy, "rotationMeteor", go.transform);
        if (enemy is EnemyPat) { EngineHost.Set(enemy, "rigEnemy", go.GetComponent<Rigidbody2D>()); EngineHost.Set(enemy, "timeIntro", 100f); }
        return go;
    }

    /// <summary>A still Shoot01 of damage 1 that lives 5 s.</summary>
    protected static GameObject Shot(float x, float y, int speed = 0)
    {
        GameObject go = Body("Shot", "Shoot", x: x, y: y);
        // Speed 0 leaves the shot where it is placed, so it meets an enemy put on the same point.
        // Its spark pivot is the shot itself.
        Add<Shoot01>(go, "shootDamage", 1, "tempoDeVida", 5f, "curTempoDeVida", 1f, "speed", speed, "feedbackShoot", Asset("Spark"), "pivotFeedbackShoot", go.transform);
        return go;
    }

    /// <summary>A box lying at the given place (on the ship, it is picked up in the next frame).</summary>
    protected static T Box<T>(Vector3 at) where T : Component, new()
    {
        GameObject box = Body(typeof(T).Name, x: at.x, y: at.y);
        // Like the enemies, the box gets a lifeTime of 100, so it is still there when the ship
        // reaches it.
        return Add<T>(box, "explosion", Asset("Boom"), "pivotExplosion", box.transform, "colected", Asset("Got"), "lifeTime", 100f, "speedLifeTime", 1f);
    }

    /// <summary>
    /// Gun prefabs are named "A" plus their number and tagged Shoot, so Guns(101, 17) gives A101 to
    /// A117, and a fired gun can be counted by its clone name.
    /// </summary>
    static Transform[] Guns(int first, int count) => Enumerable.Range(first, count).Select(n => Asset("A" + n, "Shoot")).ToArray();

    /// <summary>Gives the ship prefab's AttackPlayer every gun of the three tiers.</summary>
    protected static void Arm(GameObject ship)
    {
        // Arm changes the prefab before BuildPlay, so the spawned ship carries all three lists: 29
        // guns numbered from 1, 17 from 101 and 13 from 201.
        var attack = ship.GetComponent<AttackPlayer>();
        EngineHost.Set(attack, "shoots", Guns(1, 29));
        EngineHost.Set(attack, "shoots02", Guns(101, 17));
        EngineHost.Set(attack, "shoots03", Guns(201, 13));
    }
}

public class ShipTests : ShipScene
{
    /// <summary>
    /// The ship starts at (0, -4), as the movement test shows, so a box placed here overlaps it.
    /// </summary>
    static Vector3 OnShip => new Vector3(0, -4, 0);

    [Fact]
    public void ShipMovesOnWasdAndOnTheTouchValues()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        Frames(1);
        EngineHost.Press(KeyCode.D);
        Frames(11);
        // The velocity set in Update moves the ship from the next frame: 10 frames of 5 * 0.02 (and one more after release).
        Assert.Equal(new Vector3(1, -4, 0), play.Ship.transform.position);
        EngineHost.Release(KeyCode.D);
        play.Controller.SetInputDirectionY(-1);
        Frames(11);
        // After the release, x still gains the 0.1 of one more frame (1 to 1.1), while the touch
        // value -1 drops y by 1 over ten frames of 5 * 0.02.
        Assert.Equal(new Vector3(1.1f, -5, 0), play.Ship.transform.position);
    }

    [Fact]
    public void DamageShowsOnBarAndTextPlaysHurtRaisesFeedbackAndZeroHealthEndsTheGame()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        // A Meteoro with damage 2 is placed on the ship, so the hit lands within the two frames.
        EngineHost.Set(Enemy<Meteoro>("Enemy", 0, -4).GetComponent<Meteoro>(), "damage", 2);
        Frames(2);
        GameObject ship = play.Ship;
        Assert.True(ship.GetComponent<AudioSource>().isPlaying);
        // The bar shows health over maximum: 3 of 5 left gives 0.6, and the text shows the health
        // as a whole number.
        Assert.Equal(0.6f, GameObject.Find("LifeBar").GetComponent<Image>().fillAmount, 5);
        Assert.Equal("3", GameObject.Find("TextLife").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("FeedbackD"));
        Assert.False(play.GameOverPanel.activeSelf);

        // Two Enemy01 hits of 3 arrive in one step against the 3 health left, a total of 6.
        for (int i = 0; i < 2; i++) // two hits in the same step
            Enemy<Enemy01>("Enemy01", 0, -4).GetComponent<Enemy01>().enemyDamage = 3;
        Frames(1);
        Assert.True(ship == null);
        Assert.True(play.GameOverPanel.activeSelf && play.Game.isGameOver);
        // The text is held at 0 rather than going negative, and two fatal hits still spawn only
        // one explosion.
        Assert.Equal("0", GameObject.Find("TextLife").GetComponent<Text>().text);
        Assert.Equal(1, Count("Untagged", "ShipExplosion(Clone)"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TouchCanvasTutorialAndTouchHolderFollowIsMobile(bool mobile)
    {
        // The saved flag and every object start in the opposite state, so each assertion shows a
        // component overwriting it.
        PlayerPrefs.SetInt("IsMobile", mobile ? 0 : 1);
        GameObject canvas = Obj("CanvasGameMob"), desk = Obj("Desk"), mob = Obj("Mob"), holder = Obj("Holder");
        canvas.SetActive(!mobile);
        desk.SetActive(mobile);
        mob.SetActive(!mobile);
        holder.SetActive(mobile);
        Add<ControllerIsMobile>(Obj("IsMobile"), "isMobOnOff", true, "isMobile", mobile, "isCanvasGameMobOnOff", true, "canvasGameMob", canvas);
        Add<TutorialOnOff>(Obj("Tutorial"), "tutorialDeskTop", desk, "tutorialMob", mob);
        Add<EnterControll>(Obj("Enter"), "isControllerMobile", true, "objectOnOff", holder);
        Frames(1);
        // The saved value ends as 1 for mobile and 0 for desktop, the reverse of what the test
        // stored.
        Assert.Equal(mobile ? 1 : 0, PlayerPrefs.GetInt("IsMobile"));
        Assert.Equal(mobile, canvas.activeSelf);
        Assert.Equal(mobile, mob.activeSelf);
        Assert.Equal(!mobile, desk.activeSelf);
        Assert.Equal(!mobile, holder.activeSelf); // the holder is shown on desktop
    }

    [Theory]
    [InlineData(1, 2, 29)]
    [InlineData(2, 101, 117)]
    [InlineData(3, 201, 213)]
    public void BoxGunsGiveAGunOfTheirTierAlwaysOnTiroAtual1ElseADroneOrTheShieldToo(int tier, int min, int max)
    {
        GameObject prefab = ShipPrefab();
        Arm(prefab);
        Transform drone = Asset("Drone", "Aju");
        // Every Transform field of AjuPlayer gets the same drone prefab, so whichever drone slot a
        // box picks has something to spawn.
        foreach (var f in typeof(AjuPlayer).GetFields().Where(f => f.FieldType == typeof(Transform))) f.SetValue(prefab.GetComponent<AjuPlayer>(), drone);
        Play play = BuildPlay(ship: prefab);
        Frames(1);
        AttackPlayer attack = play.Ship.GetComponent<AttackPlayer>();
        // Each box is placed on the ship and picked up in the following frame.
        void PickUp()
        {
            if (tier == 1) Box<BoxGun>(OnShip); else if (tier == 2) Box<BoxGun02>(OnShip); else Box<BoxGun03>(OnShip);
            Frames(1);
        }
        // tiroAtual 1 forces the gun band; seed 1 fixes the guns rolled, and 150 boxes reach each of the tier.
        var guns = new SortedSet<int>();
        for (int i = 0; i < 150; i++)
        {
            // tiroAtual is reset to 1 before every box, so each pick happens in the gun band, and
            // the set gathers the gun it was raised to.
            attack.tiroAtual = 1;
            PickUp();
            guns.Add(attack.tiroAtual);
        }
        // Comparing the sorted set with the full range checks both that every gun in the range
        // came up and that none outside it did.
        Assert.Equal(Enumerable.Range(min, max - min + 1), guns);
        // While tiroAtual was 1, neither a drone nor the shield appeared.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Aju"));
        Assert.Null(GameObject.Find("Shild"));

        // With another gun the roll decides; seed 1 fixes the rolls: a drone and the shield come within ten boxes.
        for (int i = 0; i < 40; i++) PickUp();
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Aju"));
        Assert.NotNull(GameObject.Find("Shild"));
        EngineHost.Press(KeyCode.Space);
        Frames(1);
        // Space fires exactly one clone of the gun prefab whose number tiroAtual now holds.
        Assert.Equal(1, Count("Shoot", "A" + attack.tiroAtual + "(Clone)"));
    }

    [Fact]
    public void BoxLifeHealsOrRaisesMaxHealthAndBoxAmmoAddsAmmoUpToTheMaxima()
    {
        // The ship starts at 5 health, so the first heal changes nothing.
        Play play = BuildPlay(ship: ShipPrefab(health: 5));
        Frames(1);
        Player player = play.Ship.GetComponent<Player>();
        player.ammo = 4;
        // Seed 11: the boxes roll 48 (heal), 5 (max health and heal), then 46 and 91 for the ammo.
        UnityEngine.Random.InitState(11);
        Box<BoxLife>(OnShip);
        Frames(2);
        // A heal at full health leaves both values at 5.
        Assert.Equal((5f, 5f), (player.health, player.maxHealth));
        Box<BoxLife>(OnShip);
        Frames(2);
        // The max-health roll raises the maximum to 6 and heals up to it, and the text follows.
        Assert.Equal((6f, 6f), (player.health, player.maxHealth));
        Assert.Equal("6", GameObject.Find("TextLife").GetComponent<Text>().text);
        Box<BoxAmmo>(OnShip);
        Frames(2);
        // Ammo goes from 4 to 5.
        Assert.Equal(5, player.ammo);
        Box<BoxAmmo>(OnShip);
        Frames(2);
        // The second ammo box leaves ammo at 5, and Game.ammoAtual shows the same value.
        Assert.Equal((5, 5), (player.ammo, play.Game.ammoAtual));
        // Every picked box is gone.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name.StartsWith("Box"));
    }

    [Fact]
    public void ACrystalDroppedInsideTheRadiusIsPulledInAndCountedOneOutsideStays()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        // The ship's pivot is at (0, -3.5), the radius 3.
        Enemy<Enemy01>("Enemy01", 2.5f, -3.5f);
        // The first enemy is 2.5 from the pivot, inside the radius. The second is 4.5 away,
        // outside it.
        Enemy<Enemy01>("Enemy01", 4.5f, -3.5f);
        Shot(2.5f, -3.5f);
        Shot(4.5f, -3.5f);
        // Thirty frames give both shots time to kill their enemies and the near crystal time to
        // reach the ship.
        Frames(30);
        // Only one crystal is counted, both in PlayerPrefs and on the game's text.
        Assert.Equal(1, PlayerPrefs.GetInt("MYCRISTALS"));
        Assert.Equal("1", play.Game.myCristalsText.text);
        GameObject[] left = GameObject.FindGameObjectsWithTag("Cristal");
        // The outer crystal has not moved from where its enemy stood.
        Assert.Equal(new Vector3(4.5f, -3.5f, 0), Assert.Single(left).transform.position);
    }

    [Fact]
    public void ActiveShildTurnsTheShieldOnAndItsAnimationEventTurnsItOff()
    {
        BuildPlay(ship: ShipPrefab());
        GameObject asker = Obj("ShildPower");
        Add<ActiveShild>(asker);
        Frames(1);
        GameObject shild = GameObject.Find("Shild");
        Assert.NotNull(shild);
        // ShildOff is added to the shield so it can answer the message sent below.
        Add<ShildOff>(shild);
        UnityEngine.Object.Destroy(asker); // it asks again every frame while it exists
        Frames(1);
        // SendMessage calls ShildIsOff by name, as the animation event would. The shield is
        // inactive a few frames later.
        shild.SendMessage("ShildIsOff");
        Frames(5);
        Assert.False(shild.activeSelf);
    }

    [Fact]
    public void TheAutoShieldComesOnWhenItsTimerRunsOutAndAgainEveryPeriod()
    {
        GameObject prefab = ShipPrefab();
        // With a period of 1 s and 0.5 s left at the start, the shield first comes on at 0.5 s, 25
        // frames in. Twenty frames are 0.4 s, too early.
        EngineHost.Set(prefab.GetComponent<ShildPlayer>(), "isAutoShild", true);
        EngineHost.Set(prefab.GetComponent<ShildPlayer>(), "timeAutoShild", 1f);
        EngineHost.Set(prefab.GetComponent<ShildPlayer>(), "curTimeAutoShild", 0.5f);
        BuildPlay(ship: prefab);
        Frames(20);
        Assert.Null(GameObject.Find("Shild"));
        Frames(10); // on at 0.5 s, then every second
        GameObject shild = GameObject.Find("Shild");
        Add<ShildOff>(shild);
        Frames(1);
        shild.SendMessage("ShildIsOff");
        // The shield went off at about 0.62 s. Forty frames bring the clock to 1.42 s, before the
        // next period at 1.5 s, and ten more pass it.
        Frames(40);
        Assert.False(shild.activeSelf);
        Frames(10);
        Assert.True(shild.activeSelf);
    }

    [Fact]
    public void AnEnemyDeathShakesTheCameraWithinTheMaximaAndItComesBackToRest()
    {
        Play play = BuildPlay();
        // The enemy and the shot share a point, so the enemy dies in the first frames and starts
        // the shake.
        Enemy<Enemy01>("Enemy01", 0, 3);
        Shot(0, 3);
        Transform camera = play.Camera.transform;
        float dx = 0, dy = 0, az = 0;
        for (int i = 0; i < 40; i++)
        {
            Frames(1);
            // The camera rests at (0, 1, 0), so the x offset is measured from 0 and the y offset
            // from 1.
            dx = Math.Max(dx, Math.Abs(camera.position.x));
            dy = Math.Max(dy, Math.Abs(camera.position.y - 1));
            // Adding 180 and taking the remainder by 360 maps the angle into -180 to 180, so a
            // tilt of 359.8 counts as 0.2.
            az = Math.Max(az, Math.Abs((camera.eulerAngles.z + 180) % 360 - 180));
        }
        // Each offset must be nonzero but within its maximum: 0.1 for each axis and 0.3 degrees
        // for the angle.
        Assert.True(dx > 0.05f && dx <= 0.1f && dy > 0.05f && dy <= 0.1f && az > 0.1f && az <= 0.3f, $"{dx} {dy} {az}");
        // 0.6 s of shake, then the intensity (at most 1) decays at 1 per second.
        Frames(50);
        // After 90 frames in all, 1.8 s, the camera is back exactly at rest.
        Assert.Equal(new Vector3(0, 1, 0), camera.position);
        Assert.Equal(0f, camera.eulerAngles.z);
    }

    [Fact]
    public void InvokeShakeAsksForOneShakeOnly()
    {
        Play play = BuildPlay();
        // A shake time of 0.2 s is ten frames.
        Add<InvokeShake>(Obj("Shake"), "maxOX", 1f, "maxOY", 1f, "maxAZ", 5f, "growthInt", 10f, "decayInt", 10f, "uSpeed", 20f, "uTimeShake", 0.2f);
        Frames(5);
        Assert.NotEqual(new Vector3(0, 1, 0), play.Camera.transform.position);
        Frames(20); // 0.2 s of shake and 0.1 s of decay
        // The camera is back at rest after 25 frames in all, so the shake was not requested again.
        Assert.Equal(new Vector3(0, 1, 0), play.Camera.transform.position);
    }

    [Fact]
    public void FeedbackDamageShowsTheOverlayOnEachRequestAndItsAnimationEventHidesIt()
    {
        GameObject father = Obj("FeedbackDamage");
        GameObject overlay = Obj("FeedbackD", parent: father.transform);
        overlay.SetActive(false);
        Add<FeedbackDamage>(overlay);
        // The father holds isObjFather and the overlay to show. The overlay carries its own
        // FeedbackDamage so it can take the hide message.
        FeedbackDamage feedback = Add<FeedbackDamage>(father, "isObjFather", true, "feedBackDamage", overlay);
        // Two rounds check that the overlay can be shown again after it has been hidden.
        for (int i = 0; i < 2; i++)
        {
            feedback.isSpawnFeedbackDamage = true;
            Frames(2);
            Assert.True(overlay.activeSelf);
            overlay.SendMessage("FeedbackDamageOnOff");
            Frames(2);
            Assert.False(overlay.activeSelf);
        }
    }

    [Fact]
    public void HealthControllerUpAndDownChangeTheBarWithinZeroAndHealthMax()
    {
        // HealthController gets only its bar. By the asserts it starts at health 2 with a maximum
        // of 14.
        HealthController health = Add<HealthController>(Obj("Health"), "healthBar", Add<Image>(Obj("Bar")));
        EngineHost.Press(KeyCode.UpArrow);
        Frames(3); // health 2 + 1 a frame
        Assert.Equal(5f / 14, health.healthBar.fillAmount, 5);
        // Twenty more frames would reach 25, but health stops at 14 and the bar fills to 1.
        Frames(20);
        Assert.Equal((14f, 1f), (health.Health, health.healthBar.fillAmount));
        EngineHost.Release(KeyCode.UpArrow);
        EngineHost.Press(KeyCode.DownArrow);
        // Twenty frames down from 14 stop at 0, not at -6.
        Frames(20);
        Assert.Equal((0f, 0f), (health.Health, health.healthBar.fillAmount));
    }
}
