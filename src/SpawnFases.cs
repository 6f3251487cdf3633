/*
 * Runs a per-frame game clock and, while GerenciaCena.instance reports neither game over nor a
 * win, creates objects at set times on it. The clock grows by speedGeneralTime per second. The
 * Winner and GameOver prefabs are each created once when the clock reaches their threshold. While
 * the clock is at or below timeWinner, ten spawn methods each count down their own timer, move
 * their pivot to a random point when it reaches zero, instantiate their prefab there and restart
 * the timer.
 */
using UnityEngine;

public class SpawnFases : MonoBehaviour
{
    public bool isGeneralTime;
    /// <summary>
    /// curGeneralTime is the clock every threshold is compared with, and speedGeneralTime scales
    /// it: at speed 2, a threshold of 10 is reached after 5 real seconds.
    /// </summary>
    public float curGeneralTime, speedGeneralTime;
    /// <summary>
    /// Upper bound of the clock for the ten repeating spawners; once the clock exceeds it, no new
    /// objects are spawned.
    /// </summary>
    public float timeWinner;
    [Header("Winner")]
    public bool isSpawnWinner;
    public GameObject showWinner;
    public float timeShowWinner;
    public Transform pivotWinner;
    [Header("GameOver")]
    public bool isSpawnGameOver;
    public GameObject showGameOver;
    public float timeShowGameOver;
    public Transform pivotGameOver;
    [Header("01")]
    [SerializeField] private bool isSpawn01;
    /// <summary>
    /// curTimeSpawn01 counts down by speedSpawn01 per second and is reset to timeSpawn01, so the
    /// period is timeSpawn01 / speedSpawn01: 3 / 1.5 gives one spawn every 2 seconds. A starting
    /// value of 0 spawns on the first eligible frame.
    /// </summary>
    [SerializeField] private float timeSpawn01, curTimeSpawn01, speedSpawn01;
    /// <summary>
    /// _01 is the object that gets cloned, while pivot01 is moved to each new spawn point and lends
    /// its rotation.
    /// </summary>
    [SerializeField] private Transform _01, pivot01;
    [Header("02")]
    [SerializeField] private bool isSpawn02;
    [SerializeField] private float timeSpawn02, curTimeSpawn02, speedSpawn02;
    [SerializeField] private Transform _02, pivot02;
    [Header("03")]
    [SerializeField] private bool isSpawn03;
    [SerializeField] private float timeSpawn03, curTimeSpawn03, speedSpawn03;
    [SerializeField] private Transform _03, pivot03;
    [Header("04")]
    [SerializeField] private bool isSpawn04;
    [SerializeField] private float timeSpawn04, curTimeSpawn04, speedSpawn04;
    [SerializeField] private Transform _04, pivot04;
    [Header("05")]
    [SerializeField] private bool isSpawn05;
    [SerializeField] private float timeSpawn05, curTimeSpawn05,speedSpawn05;
    [SerializeField] private Transform _05, pivot05;
    [Header("06")]
    [SerializeField] private bool isSpawn06;
    [SerializeField] private float timeSpawn06, curTimeSpawn06, speedSpawn06;
    [SerializeField] private Transform _06, pivot06;
    [Header("07")]
    [SerializeField] private bool isSpawn07;
    [SerializeField] private float timeSpawn07, curTimeSpawn07,speedSpawn07;
    [SerializeField] private Transform _07, pivot07;
    [Header("08")]
    [SerializeField] private bool isSpawn08;
    [SerializeField] private float timeSpawn08, curTimeSpawn08,speedSpawn08;
    [SerializeField] private Transform _08, pivot08;
    [Header("09")]
    [SerializeField] private bool isSpawn09;
    [SerializeField] private float timeSpawn09, curTimeSpawn09, speedSpawn09;
    [SerializeField] private Transform _09, pivot09;
    [Header("10")]
    [SerializeField] private bool isSpawn10;
    [SerializeField] private float timeSpawn10, curTimeSpawn10, speedSpawn10;
    [SerializeField] private Transform _10, pivot10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When either flag is set, the whole block is skipped: the clock, the one-shot checks and
        // every countdown freeze at their current values.
        if (!GerenciaCena.instance.isGameOver && !GerenciaCena.instance.isWinner)
        {
            curGeneralTime += speedGeneralTime * Time.deltaTime;
            // The two one-shot checks are independent, so if both thresholds are passed in the
            // same frame, both objects are created.
            if (curGeneralTime >= timeShowWinner && isSpawnWinner)
            {
                Instantiate(showWinner, pivotWinner.position, pivotWinner.rotation);
                isSpawnWinner = false;
            }
            if (curGeneralTime >= timeShowGameOver && isSpawnGameOver)
            {
                Instantiate(showGameOver, pivotGameOver.position,pivotGameOver.rotation);
                isSpawnGameOver = false;
            }
            // The bound is inclusive and only gates the spawners. The winner and game-over checks
            // above still run after the clock passes timeWinner.
            if (curGeneralTime <= timeWinner)
            {
                Spawn01();
                Spawn02();
                Spawn03();
                Spawn04();
                Spawn05();
                Spawn06();
                Spawn07();
                Spawn08();
                Spawn09();
                Spawn10();
            }
        }
    }

    void Spawn01()
    {
        if (isSpawn01)
        {
            // With speedSpawn01 at 0 the timer never falls. If it is already at or below 0 and
            // timeSpawn01 is 0, a spawn happens every frame.
            curTimeSpawn01 -= speedSpawn01*Time.deltaTime;
            if (curTimeSpawn01 <= 0)
            {
                // X is random in [-8, 8], Y is fixed at 6.18 and Z is 0. Only the position is
                // replaced, so pivot01 keeps its own rotation.
                pivot01.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_01, pivot01.position, pivot01.rotation);
                // The timer is reset to the full interval instead of carrying over the overshoot
                // below zero, so each actual gap runs up to one frame longer than timeSpawn01 /
                // speedSpawn01.
                curTimeSpawn01 = timeSpawn01;
            }
        }
    }

    /// <summary>
    /// Same countdown as Spawn01, using only the 02 fields; slots 03 to 09 repeat it with their own
    /// fields.
    /// </summary>
    void Spawn02()
    {
        if (isSpawn02)
        {
            curTimeSpawn02 -= speedSpawn02*Time.deltaTime;
            if (curTimeSpawn02 <= 0)
            {
                pivot02.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_02, pivot02.position, pivot02.rotation);
                curTimeSpawn02 = timeSpawn02;
            }
        }
    }

    void Spawn03()
    {
        if (isSpawn03)
        {
            curTimeSpawn03 -= speedSpawn03*Time.deltaTime;
            if (curTimeSpawn03 <= 0)
            {
                pivot03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_03, pivot03.position, pivot03.rotation);
                curTimeSpawn03 = timeSpawn03;
            }
        }
    }

    void Spawn04()
    {
        if (isSpawn04)
        {
            curTimeSpawn04 -= speedSpawn04*Time.deltaTime;
            if (curTimeSpawn04 <= 0)
            {
                pivot04.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_04, pivot04.position, pivot04.rotation);
                curTimeSpawn04 = timeSpawn04;
            }
        }
    }

    void Spawn05()
    {
        if (isSpawn05)
        {
            curTimeSpawn05 -= speedSpawn05*Time.deltaTime;
            if (curTimeSpawn05 <= 0)
            {
                pivot05.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_05, pivot05.position, pivot05.rotation);
                curTimeSpawn05 = timeSpawn05;
            }
        }
    }

    void Spawn06()
    {
        if (isSpawn06)
        {
            curTimeSpawn06 -= speedSpawn06*Time.deltaTime;
            if (curTimeSpawn06 <= 0)
            {
                pivot06.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_06, pivot06.position, pivot06.rotation);
                curTimeSpawn06 = timeSpawn06;
            }
        }
    }

    void Spawn07()
    {
        if (isSpawn07)
        {
            curTimeSpawn07 -= speedSpawn07*Time.deltaTime;
            if (curTimeSpawn07 <= 0)
            {
                pivot07.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_07, pivot07.position, pivot07.rotation);
                curTimeSpawn07 = timeSpawn07;
            }
        }
    }

    void Spawn08()
    {
        if (isSpawn08)
        {
            curTimeSpawn08 -= speedSpawn08*Time.deltaTime;
            if (curTimeSpawn08 <= 0)
            {
                pivot08.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_08, pivot08.position, pivot08.rotation);
                curTimeSpawn08 = timeSpawn08;
            }
        }
    }

    void Spawn09()
    {
        if (isSpawn09)
        {
            curTimeSpawn09 -= speedSpawn09*Time.deltaTime;
            if (curTimeSpawn09 <= 0)
            {
                pivot09.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(_09, pivot09.position, pivot09.rotation);
                curTimeSpawn09 = timeSpawn09;
            }
        }
    }

    /// <summary>
    /// Same countdown as the other slots, but this slot places its spawn point differently.
    /// </summary>
    void Spawn10()
    {
        if (isSpawn10)
        {
            curTimeSpawn10 -= speedSpawn10*Time.deltaTime;
            if (curTimeSpawn10 <= 0)
            {
                // Unlike slots 01 to 09, X is fixed at 14 and Y is random in [-4, 4].
                pivot10.position = new Vector3(14, Random.Range(-4f, 4f),0);
                Instantiate(_10, pivot10.position, pivot10.rotation);
                curTimeSpawn10 = timeSpawn10;
            }
        }
    }
}
