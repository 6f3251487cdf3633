/*
 * Spawns a stream of planets on a countdown and, optionally, one background space object at
 * startup. Every frame, Update drains curTimeSpawn at speedSpawn units per second. When it reaches
 * zero, one of seventeen planet prefabs is picked at random, and its paired pivot is moved to a
 * random horizontal spot at this object's height and the prefab's own depth. The prefab is
 * instantiated there, and the countdown restarts from timeSpawn. When isSpawnSpace is ticked,
 * Start instantiates one of four space objects at pivotSpace, once.
 */
using UnityEngine;

public class SpawnPlanets : MonoBehaviour
{
   //Planet01
    [Header("Planet01")]
    public Transform planet01;
    public Transform pivotPlanet01;

    //Planet02
    [Header("Planet02")]
    public Transform planet02;
    public Transform pivotPlanet02;

    //Planet03
    [Header("Planet03")]
    public Transform planet03;
    public Transform pivotPlanet03;

    //Planet04
    [Header("Planet04")]
    public Transform planet04;
    public Transform pivotPlanet04;

    //Planet05
    [Header("Planet05")]
    public Transform planet05;
    public Transform pivotPlanet05;

    //Planet06
    [Header("Planet06")]
    public Transform planet06;
    public Transform pivotPlanet06;

    //Planet07
    [Header("Planet07")]
    public Transform planet07;
    public Transform pivotPlanet07;

    //Planet08
    [Header("Planet08")]
    public Transform planet08;
    public Transform pivotPlanet08;

    //Planet09
    [Header("Planet09")]
    public Transform planet09;
    public Transform pivotPlanet09;

    //Planet010
    [Header("Planet010")]
    public Transform planet10;
    public Transform pivotPlanet10;

    //Planet011
    [Header("Planet011")]
    public Transform planet11;
    public Transform pivotPlanet11;

    //Planet012
    [Header("Planet012")]
    public Transform planet12;
    public Transform pivotPlanet12;

    //Planet013
    [Header("Planet013")]
    public Transform planet13;
    public Transform pivotPlanet13;

    //Planet014
    [Header("Planet014")]
    public Transform planet14;
    public Transform pivotPlanet14;

    //Planet015
    [Header("Planet015")]
    public Transform planet15;
    public Transform pivotPlanet15;

    //Planet016
    [Header("Planet016")]
    public Transform planet16;
    public Transform pivotPlanet16;

    //Planet017
    [Header("Planet017")]
    public Transform planet17;
    public Transform pivotPlanet17;

    /// <summary>
    /// Value the countdown resets to after each planet spawn; together with speedSpawn it sets the
    /// interval, e.g. timeSpawn 3 and speedSpawn 1.5 give one planet every 2 seconds.
    /// </summary>
    public float timeSpawn;
    /// <summary>
    /// Running countdown, public so its starting value comes from the Inspector; a start of 0 or
    /// less spawns a planet on the first frame.
    /// </summary>
    public float curTimeSpawn;
    /// <summary>
    /// Drain rate per second; at 0 the countdown never moves, so no planet spawns unless
    /// curTimeSpawn already starts at or below 0.
    /// </summary>
    public float speedSpawn;
    /// <summary>
    /// Index drawn for the current planet spawn, 1 to 17.
    /// </summary>
    private int proxPlanet;
    private int proxSpace;

    //Spawn Space
    [Header("Space")]
    [SerializeField] private bool isSpawnSpace;
    [SerializeField] private Transform pivotSpace;
    [SerializeField] private Transform space0;
    [SerializeField] private Transform space1;
    [SerializeField] private Transform space2;
    [SerializeField] private Transform space3;

    void Start()
    {
        // Start runs once per component, so at most one space object comes from this spawner.
        if (isSpawnSpace)
        {
            SpawnSpace();
        }
    }

    void Update()
    {
        // Called every frame so the countdown advances with Time.deltaTime; the spawn check itself
        // lives in SpawnPlanet.
        SpawnPlanet();
    }

    void SpawnPlanet()
    {
        // Scaling by deltaTime makes the drain frame-rate independent: at 60 fps with speedSpawn
        // 1.5, each frame removes 0.025.
        curTimeSpawn -= speedSpawn * Time.deltaTime;

        // Uses <= because the float rarely lands exactly on zero; if timeSpawn is 0 or less, this
        // is true again the next frame, so a planet spawns every frame.
        if (curTimeSpawn <= 0)
        {
            // Integer Random.Range excludes 18, giving 1 to 17 with 1 in 17 odds each. The
            // seventeen branches below cover every value, so each pass through here spawns exactly
            // one planet and resets the countdown.
            proxPlanet = Random.Range(1, 18);

            if (proxPlanet == 1)
            {
                // The pivot is moved before instantiating. Its x is a random float from -10 to 10,
                // y follows this spawner, and z is taken from the prefab's own position so each
                // planet keeps its prefab depth. The pivot's rotation stays as set in the scene.
                // The move persists on the pivot but is overwritten on the next spawn of this
                // planet.
                pivotPlanet01.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet01.position.z);
                Instantiate(planet01, pivotPlanet01.position, pivotPlanet01.rotation);
                // The countdown restarts from the full timeSpawn, so any overshoot below zero from
                // the last frame is discarded rather than carried into the next interval.
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 2)
            {
                pivotPlanet02.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet02.position.z);
                Instantiate(planet02, pivotPlanet02.position, pivotPlanet02.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 3)
            {
                pivotPlanet03.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet03.position.z);
                Instantiate(planet03, pivotPlanet03.position, pivotPlanet03.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 4)
            {
                pivotPlanet04.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet04.position.z);
                Instantiate(planet04, pivotPlanet04.position, pivotPlanet04.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 5)
            {
                pivotPlanet05.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet05.position.z);
                Instantiate(planet05, pivotPlanet05.position, pivotPlanet05.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 6)
            {
                pivotPlanet06.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet06.position.z);
                Instantiate(planet06, pivotPlanet06.position, pivotPlanet06.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 7)
            {
                pivotPlanet07.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet07.position.z);
                Instantiate(planet07, pivotPlanet07.position, pivotPlanet07.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 8)
            {
                pivotPlanet08.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet08.position.z);
                Instantiate(planet08, pivotPlanet08.position, pivotPlanet08.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 9)
            {
                pivotPlanet09.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet09.position.z);
                Instantiate(planet09, pivotPlanet09.position, pivotPlanet09.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 10)
            {
                pivotPlanet10.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet10.position.z);
                Instantiate(planet10, pivotPlanet10.position, pivotPlanet10.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 11)
            {
                pivotPlanet11.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet11.position.z);
                Instantiate(planet11, pivotPlanet11.position, pivotPlanet11.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 12)
            {
                pivotPlanet12.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet12.position.z);
                Instantiate(planet12, pivotPlanet12.position, pivotPlanet12.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 13)
            {
                pivotPlanet13.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet13.position.z);
                Instantiate(planet13, pivotPlanet13.position, pivotPlanet13.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 14)
            {
                pivotPlanet14.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet14.position.z);
                Instantiate(planet14, pivotPlanet14.position, pivotPlanet14.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 15)
            {
                pivotPlanet15.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet15.position.z);
                Instantiate(planet15, pivotPlanet15.position, pivotPlanet15.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 16)
            {
                pivotPlanet16.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet16.position.z);
                Instantiate(planet16, pivotPlanet16.position, pivotPlanet16.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
            if (proxPlanet == 17)
            {
                // Last planet slot; it uses the same placement and countdown reset as the branches
                // above.
                pivotPlanet17.position = new Vector3(Random.Range(-10f, 10f), transform.position.y, planet17.position.z);
                Instantiate(planet17, pivotPlanet17.position, pivotPlanet17.rotation);
                curTimeSpawn = timeSpawn;
                return;
            }
        }
    }

    void SpawnSpace()
    {
        // Yields 0 to 3, matching space0 to space3, each with a 1 in 4 chance. Unlike the planets,
        // the space object is placed exactly at pivotSpace with no random offset.
        proxSpace = Random.Range(0,4);

        if(proxSpace == 0)
        {
            Instantiate(space0, pivotSpace.position, pivotSpace.rotation);
            return;
        }
        if(proxSpace == 1)
        {
            Instantiate(space1, pivotSpace.position, pivotSpace.rotation);
            return;
        }
        if(proxSpace == 2)
        {
            Instantiate(space2, pivotSpace.position, pivotSpace.rotation);
            return;
        }
        if(proxSpace == 3)
        {
            // Final branch, so it needs no return; if the pick were 0 to 2, an earlier branch has
            // already returned.
            Instantiate(space3, pivotSpace.position, pivotSpace.rotation);
        }
    }
}
