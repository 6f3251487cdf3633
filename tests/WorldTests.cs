/*
 * Tests the drones, their attacks, the boss drones, the laser barrier, the barrier that clears
 * shots, and the background planets. Each test places its objects with Obj, Body or Prefab, sets
 * fields by name through Add or EngineHost.Set, runs a counted number of 0.02 s frames and checks
 * positions, velocities or what was spawned or destroyed. The frame counts are chosen around the
 * timers each test sets, so changing a timer moves the expected results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    /// <summary>
    /// Makes a child named pivot. The shot positions asserted below show that x and y are world
    /// coordinates.
    /// </summary>
    static Transform Child(GameObject go, float x = 0, float y = 0) => Obj("pivot", parent: go.transform, x: x, y: y).transform;

    [Theory]
    [InlineData("spawnAju", "aju01 aju02 aju03 aju04 aju05")]
    [InlineData("spawnAju02", "aju02 aju01_2 aju02_2 aju03_2 aju04_2 aju05_2 aju06_2")]
    [InlineData("spawnAju03", "aju01 aju02 aju03 aju04 aju05 aju01_2 aju02_2 aju03_2 aju04_2 aju05_2 aju06_2 aju01_3 aju02_3 aju03_3")]
    public void EachPickOfATierSpawnsOneOfItsDronesAtPivotAju(string tier, string slots)
    {
        BuildPlay();
        AjuPlayer aju = Add<AjuPlayer>(Obj("Ship"));
        Transform drone = Prefab("Drone", "Aju").transform;
        // The other slots stay empty: picking one of them would throw.
        foreach (string slot in slots.Split(' ')) EngineHost.Set(aju, slot, drone);
        for (int i = 0; i < 20; i++)
        {
            // The flag is raised before each frame, and 20 frames give exactly 20 drones, one per
            // raised flag.
            EngineHost.Set(aju, tier, true);
            Frames(1);
        }

        GameObject[] drones = GameObject.FindGameObjectsWithTag("Aju");
        Assert.Equal(20, drones.Length);
        // Every drone appears on the same point, (0, -3).
        Assert.All(drones, d => Assert.Equal(new Vector3(0, -3, 0), d.transform.position));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void DronePatrolsAfterItsIntroAndTurnsAtABarrier(bool vertical)
    {
        GameObject drone = Body("Drone");
        Rigidbody2D rig = drone.GetComponent<Rigidbody2D>();
        // An intro of 0.05 s keeps the drone still for two frames and lets it move in the third.
        if (vertical) Add<Aju01Vertical>(drone, "rigAju", rig, "speedRig", 2f, "timeIntro", 0.05f);
        else Add<Aju01>(drone, "rigAju", rig, "speedRig", 2f, "timeIntro", 0.05f);
        float Speed() => vertical ? rig.velocity.y : rig.velocity.x;

        Frames(2);
        Assert.Equal(0, Speed());
        Frames(1);
        float speed = Speed(); // the side is picked at random
        Assert.Equal(2, System.Math.Abs(speed));
        // The barrier is placed 0.75 s of travel ahead, 1.5 units on the side the drone took.
        float ahead = speed * 0.75f;
        Obj("Barrera", "Barrera", x: vertical ? 0 : ahead, y: vertical ? ahead : 0).AddComponent<CircleCollider2D>();
        Frames(20);
        // Within 20 frames the drone meets it and moves back at the same speed.
        Assert.Equal(-speed, Speed());
    }

    [Theory]
    [InlineData("isNormalShoot", 1, 0.5f, 0)]
    [InlineData("isAngleShoot", 1, 0.5f, 30)]
    [InlineData("isPositionShoot", 3, 0, 0)] // the drone's x plus the offset 2, every time
    public void DroneAttackFiresInItsMode(string mode, float x, float y, float angle)
    {
        GameObject drone = Body("Drone", x: 1);
        Transform pivot = Child(drone, 1, 0.5f);
        // isNormalShoot is cleared first and then the row's mode is set, so only one mode is on.
        // Equal minimum and maximum pin the angle at 30 and the offset at 2.
        Add<AjuAttack01>(drone, "isNormalShoot", false, mode, true, "shoot", Prefab("Shot", "Shoot").transform,
            "pivotShoot", pivot, "timeShoot", 0.05f, "minAngle", 30f, "maxAngle", 30f, "minPosition", 2f, "maxPosition", 2f);

        Frames(10);

        // Fired at frames 1, 4, 7 and 10.
        GameObject[] shots = GameObject.FindGameObjectsWithTag("Shoot");
        Assert.Equal(4, shots.Length);
        Assert.All(shots, s => Assert.Equal(new Vector3(x, y, 0), s.transform.position));
        Assert.All(shots, s => Assert.Equal(angle, s.transform.eulerAngles.z, 3));
        // The pivot itself is not left rotated by the angled shot.
        Assert.Equal(0, pivot.eulerAngles.z);
    }

    [Fact]
    public void SecondDroneAttackFiresAtTheCountsOfItsTimerSteps()
    {
        GameObject drone = Body("Drone");
        Add<AjuAttack02>(drone, "shoot", Prefab("Shot", "Shoot").transform, "pivotShoot", Child(drone),
            "timer", 0.05f, "timeShoot", 6, "curTimeShoot", 6, "timerShoot1", 5, "timerShoot2", 3);

        // A step every 3 frames counts 5 (fire, 4), 3 (fire, 2), 1, 0 (back to 6), 5 (fire) ...
        Frames(12);
        // Steps fall at frames 1, 4, 7 and 10, so two shots exist after 12 frames. The step at
        // frame 13 counts 5 again and fires the third.
        Assert.Equal(2, Count("Shoot", "Shot(Clone)"));
        Frames(1);
        Assert.Equal(3, Count("Shoot", "Shot(Clone)"));
    }

    [Fact]
    public void BossDroneIsPulledToItsBossAndZigzags()
    {
        GameObject boss = Obj("Boss02", y: 5);
        GameObject drone = Body("AjuBoss02");
        Rigidbody2D rig = drone.GetComponent<Rigidbody2D>();
        // The boss is 5 above the drone, inside the attraction distance of 6, and the zigzag turns
        // every 0.11 s.
        Add<AjuBoss02>(drone, "boss02", boss, "forcaAtracao", 1f, "distanceToAtracao", 6f,
            "isRight", true, "timeZigzag", 0.11f, "curTimeZigzag", 0.11f, "forcaZigzag", 100f);

        Frames(4);
        Assert.True(rig.velocity.x > 0);
        // 0.11 s passes in the sixth frame, at 0.12 s, so the push flips to the left.
        Frames(6); // turned at frame 6
        Assert.True(rig.velocity.x < 0);
        // After ten frames, the pull has lifted the drone to between 0.5 and 1.5.
        Assert.InRange(drone.transform.position.y, 0.5f, 1.5f);
    }

    [Theory, InlineData(false, -5, 0), InlineData(true, 0, -3)]
    public void BossDroneSpawnsAtTheVerticalOrHorizontalPivot(bool vertHori, float x, float y)
    {
        Obj("pivotAjuVert", x: -5);
        Obj("pivotAju", y: -3);
        // With vertHori false the drone appears at pivotAjuVert, (-5, 0); with true it appears at
        // pivotAju, (0, -3).
        Add<SpawnAjuBoss>(Obj("Boss"), "vertHori", vertHori, "ajuBoss01", Prefab("AjuBoss", "Aju"));
        Frames(1);
        Assert.Equal(new Vector3(x, y, 0), GameObject.FindGameObjectWithTag("Aju").transform.position);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void DroneMultiShotSpawnsAShotAtEachPivotAndGoes(bool four)
    {
        GameObject multi = Obj("Multi");
        Transform shot = Prefab("Shot", "Shoot").transform;
        // Both spawners live 0.05 s. The four-shot one has pivots at x -2, -1, 1 and 2, the other
        // at -1, 1 and 2.
        if (four) Add<Shoot04Aju>(multi, "lifeTime", 0.05f, "shoot", shot, "pivot01", Child(multi, -1), "pivot02", Child(multi, 1), "pivot03", Child(multi, -2), "pivot04", Child(multi, 2));
        else Add<Shoot11Aju>(multi, "lifeTime", 0.05f, "shoot", shot, "pivot01", Child(multi, -1), "pivot02", Child(multi, 1), "pivot03", Child(multi, 2));

        Frames(3);
        Assert.True(multi != null);
        Frames(1);
        // By the fourth frame the spawner has destroyed itself, leaving one shot at each pivot.
        Assert.True(multi == null);
        Assert.Equal(four ? new[] { -2f, -1, 1, 2 } : new[] { -1f, 1, 2 },
            GameObject.FindGameObjectsWithTag("Shoot").Select(s => s.transform.position.x).OrderBy(v => v));
    }

    [Fact]
    public void LaserBarrierEntersStopsHurtsTheShipAndRetreatsOnExit()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        GameObject laser(string name, bool isRight)
        {
            GameObject go = Prefab(name, "Enemy");
            Add<LaserBarreraEnemy>(go, "damage", 1, "speed", 50f, "rigEnemy", go.GetComponent<Rigidbody2D>(),
                "speedRig", 5f, "timeIntro", 0.11f, "timeRecuo", 0.05f, "isRight", isRight);
            return go;
        }
        GameObject spawner = Obj("SpawnLaserBarrera");
        // The left laser starts at x 3 and the right at -3, both at the ship's height of -4, so
        // the ship meets one when it flies sideways.
        Add<SpawnLaserBarrera>(spawner, "pivotLaserL", Child(spawner), "laserL", laser("LaserBarreraL", true), "laserL_X", 3f, "laserL_Y", -4f,
            "pivotLaserR", Child(spawner), "laserR", laser("LaserBarreraR", false), "laserR_X", -3f, "laserR_Y", -4f);

        Frames(10);
        GameObject left = GameObject.Find("LaserBarreraL(Clone)"), right = GameObject.Find("LaserBarreraR(Clone)");
        float x = left.transform.position.x;
        // Each moved 1 unit/s inwards from frame 2 until its intro ended at frame 7, then stopped.
        Assert.Equal(2.88f, x, 3);
        Assert.Equal(-2.88f, right.transform.position.x, 3);
        EngineHost.Press(KeyCode.RightArrow); // the ship flies through the left laser
        Frames(30);
        Assert.Equal(x, left.transform.position.x);
        // Thirty frames inside the laser cost a single damage of 1, so the health ends at 4.
        Assert.Equal(4f, play.Ship.GetComponent<Player>().health);

        // ExitLaserBarrera starts the retreat. After two frames the left laser has moved outwards,
        // and one frame later both lasers are gone.
        Add<ExitLaserBarrera>(Obj("ExitLaserBarrera"));
        Frames(2);
        Assert.True(left.transform.position.x > x);
        Frames(1);
        Assert.True(left == null && right == null);
    }

    [Fact]
    public void BarrierRemovesShotsAndCrystalsButNotABoomerang()
    {
        // Each object is a Body at the origin, so the barrier overlaps all three in the first
        // frame.
        Add<BarreraShoot>(Body("Barrera", "Barrera"));
        GameObject shot = Body("Shot", "Shoot"), crystal = Body("Cristal", "Cristal"), boomerang = Body("Bumerangue", "Shoot");
        // With its Bumerangue component, the boomerang survives even though it carries the Shoot
        // tag.
        Add<Bumerangue>(boomerang, "rig", boomerang.GetComponent<Rigidbody2D>(), "timeIda", 10f);
        Frames(1);
        Assert.True(shot == null && crystal == null);
        Assert.True(boomerang != null);
    }

    [Fact]
    public void PlanetsSpawnOnTheTimerAtTheSpawnersHeightOverOneSpace()
    {
        GameObject spawner = Obj("SpawnPlanets", y: 8);
        // A spawn every 0.05 s comes every third frame, and the space pivot is at y 2.
        SpawnPlanets spawn = Add<SpawnPlanets>(spawner, "timeSpawn", 0.05f, "speedSpawn", 1f, "isSpawnSpace", true, "pivotSpace", Child(spawner, y: 2));
        for (int i = 1; i <= 17; i++)
        {
            // All 17 planet prefabs and pivots are filled, each pivot at the spawner's point, so
            // any pick finds a prefab.
            EngineHost.Set(spawn, $"planet{i:00}", Prefab("Planet", "Planet").transform);
            EngineHost.Set(spawn, $"pivotPlanet{i:00}", Child(spawner));
        }
        for (int i = 0; i < 4; i++) EngineHost.Set(spawn, "space" + i, Prefab("Space", "Space").transform);

        Frames(30);

        // Every 3 frames: 1, 4, ... 28.
        GameObject[] planets = GameObject.FindGameObjectsWithTag("Planet");
        Assert.Equal(10, planets.Length);
        // Every planet appears at the spawner's height of 8, with x within -10 to 10.
        Assert.All(planets, p => Assert.Equal(8, p.transform.position.y));
        Assert.All(planets, p => Assert.InRange(p.transform.position.x, -10, 10));
        // Only one space appears, at its pivot's y of 2.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Space").Single().transform.position.y);
    }

    [Fact]
    public void PlanetDriftsDownAndExpires()
    {
        GameObject planet = Body("Planet");
        // A lifeTime of 1 spent at 4 a second lasts 0.25 s, which runs out between frames 12 and
        // 13.
        Add<Planetas>(planet, "speed", 50f, "lifeTime", 1f, "speedLifeTime", 4f);
        Frames(12);
        Assert.Equal(-0.24f, planet.transform.position.y, 3); // 1 unit/s for 12 frames
        Frames(1);
        Assert.True(planet == null);
    }
}
