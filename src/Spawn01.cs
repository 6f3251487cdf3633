/*
 * Spawns meteors, pickup boxes, enemies and bosses over the course of a run, driven by one general
 * clock that decides which spawners are active. Each frame Update advances curGeneralTime,
 * compares it with inicioFase2, inicioFase3 and the fixed marks 40000 and 80000, and calls the
 * spawners of the active phases. Every spawner owns a countdown that shrinks by the same
 * speedGeneralTime-scaled step as the clock. When a countdown reaches zero it moves its pivot,
 * instantiates its prefab there and reloads the countdown, either with a fixed interval or with a
 * random one between a min and a max. A handful of spawners run in every phase, and the boss
 * spawners pick one of several prefabs by an integer roll.
 */
using UnityEngine;

/// <summary>
/// Every tuning value, countdown and prefab reference is a public field, so starting countdowns,
/// intervals and phase marks come from the inspector, and the cur fields can be seen changing there
/// while the game runs.
/// </summary>
public class Spawn01 : MonoBehaviour
{
    /// <summary>
    /// General clock, measured in the same units as every spawn interval. Its value alone picks the
    /// phase; if it is below zero, no phase block runs and only the spawners that run in every
    /// phase are called.
    /// </summary>
    public float curGeneralTime;
    /// <summary>
    /// Scales both the clock and every countdown, so intervals are in clock units rather than
    /// seconds. Example: with speed 10, a timeSpawn of 50 elapses in 5 seconds, and the clock
    /// reaches an inicioFase2 of 600 after 60 seconds.
    /// </summary>
    public float speedGeneralTime;
    /// <summary>
    /// Clock value where phase 1 ends and phase 2 begins; phase 1 only runs for 0 &lt;=
    /// curGeneralTime &lt; inicioFase2.
    /// </summary>
    public float inicioFase2;
    /// <summary>
    /// Clock value where the phase-2-only spawners stop and phase 3 starts. If it is set at or
    /// below inicioFase2, the phase-2-only group never runs and phase 3 starts as soon as
    /// inicioFase2 is reached.
    /// </summary>
    public float inicioFase3;
    /// <summary>
    /// Freezes only the clock. Every countdown keeps shrinking while this is true, so the current
    /// phase goes on spawning at its usual rate; it just never advances to the next one.
    /// </summary>
    public bool isStopCurGeneral;

    [Header("Meteoro")]
    public float timeSpawn;
    /// <summary>
    /// Remaining time before the next meteor. It only decreases while SpawnMeteor is being called,
    /// so it stops wherever it was once phase 2 begins. A starting value of 0 makes the first
    /// meteor appear on the first phase-1 frame.
    /// </summary>
    public float curTimeSpawn;
    public Transform meteor;
    /// <summary>
    /// Moved to the spawn point just before each instantiation; only its rotation is taken as is,
    /// from the inspector setup.
    /// </summary>
    public Transform pivotMeteor;

    [Header("BoxGun")]
    public float timeSpawn02;
    public float curTimeSpawn02;
    public Transform boxGun;
    public Transform pivotBoxGun;

    [Header("Enemy01")]
    public float timeSpawn03;
    public float curTimeSpawn03;
    public Transform enemy01;
    public Transform pivotEnemy01;

    [Header("Enemy02")]
    public float timeSpawn04;
    public float curTimeSpawn04;
    public Transform enemy02;
    public Transform pivotEnemy02;

    [Header("Enemy03")]
    public float timeSpawn05;
    public float curTimeSpawn05;
    public Transform enemy03;
    public Transform pivotEnemy03;

    [Header("Enemy04Duplicate")]
    public float timeSpawn06;
    public float curTimeSpawn06;
    public Transform enemy04Duplicate;
    public Transform pivotEnemy04Duplicate;

    [Header("EnemyAjuBoss02")]
    public float timeSpawn07;
    public float curTimeSpawn07;
    public Transform enemyAjuBoss02;
    public Transform pivotEnemyAjuBoss02;

    [Header("BoxLife")]
    public float timeSpawn08;
    public float curTimeSpawn08;
    public Transform boxLife;
    public Transform pivotBoxLife;

    [Header("BossesFase01")]
    public float timeSpawnBosses01;
    /// <summary>
    /// Countdown for the phase-1 boss roll; like the others it resets to the full interval after
    /// any spawn, whichever boss was chosen.
    /// </summary>
    public float curTimeSpawnBosses01;

    [Header("Enemy05Pat")]
    public Transform enemy05Pat;
    public Transform pivotEnemy05Pat;

    [Header("Enemy11Boss")]
    public bool wasEnemy11Boss;
    /// <summary>
    /// Spawned at most once per run. wasEnemy11Boss is set after the first spawn and is not cleared
    /// by this class, so later phase-1 boss rolls always give enemy05Pat.
    /// </summary>
    public Transform enemy11Boss;
    public Transform pivotEnemy11Boss;

    #region Fase 2
    [Header("*** Segunda fase ***")]

    [Header("2Meteoro")]
    public float _2timeSpawn;
    public float _2curTimeSpawn;
    public Transform _2meteor;
    public Transform _2pivotMeteor;

    [Header("2BoxGun")]
    public float _2timeSpawn02;
    public float _2curTimeSpawn02;
    public Transform _2boxGun;
    public Transform _2pivotBoxGun;

    [Header("2Enemy01")]
    public float _2timeSpawn03;
    public float _2curTimeSpawn03;
    public Transform _2enemy01;
    public Transform _2pivotEnemy01;

    [Header("2Enemy02")]
    public float _2timeSpawn04;
    public float _2curTimeSpawn04;
    public Transform _2enemy02;
    public Transform _2pivotEnemy02;

    [Header("2Enemy03")]
    public float _2timeSpawn05;
    public float _2curTimeSpawn05;
    public Transform _2enemy03;
    public Transform _2pivotEnemy03;

    [Header("2Enemy04Duplicate")]
    public float _2timeSpawn06;
    public float _2curTimeSpawn06;
    public Transform _2enemy04Duplicate;
    public Transform _2pivotEnemy04Duplicate;

    [Header("2BoxLife")]
    public float _2timeSpawn08;
    public float _2curTimeSpawn08;
    public Transform _2boxLife;
    public Transform _2pivotBoxLife;

    [Header("2Enemy06")]
    public float _2timeSpawn09;
    public float _2curTimeSpawn09;
    public Transform _2enemy06;
    public Transform _2pivotEnemy06;

    [Header("2Enemy07")]
    public float _2timeSpawn10;
    public float _2curTimeSpawn10;
    public Transform _2enemy07;
    public Transform _2pivotEnemy07;

    [Header("2Enemy08")]
    public float _2timeSpawn11;
    public float _2curTimeSpawn11;
    public Transform _2enemy08;
    public Transform _2pivotEnemy08;

    [Header("2Enemy09")]
    public float _2timeSpawn12;
    public float _2curTimeSpawn12;
    public Transform _2enemy09;
    public Transform _2pivotEnemy09;

    [Header("BossesFase02")]
    public float timeSpawnBosses02;
    /// <summary>
    /// Phase-2 boss countdown; it only shrinks between inicioFase2 and inicioFase3, so any time
    /// left is frozen once phase 3 starts.
    /// </summary>
    public float curTimeSpawnBosses02;

    [Header("Enemy10Pat")]
    public Transform enemy10Pat;
    public Transform pivotEnemy10Pat;

    [Header("EnemyBigEyeBoss")]
    public Transform enemyBigEyeBoss;
    public Transform pivotEnemyBigEyeBoss;
    #endregion

    #region Fase 3
    [Header("3EnemyCanhao")]
    [Header("*** Terceira fase ***")]
    public float _3timeSpawn01;
    /// <summary>
    /// Phase-3 countdowns such as this one start shrinking only at inicioFase3. Their first spawn
    /// therefore comes this many clock units after phase 3 begins.
    /// </summary>
    public float _3curTimeSpawn01;
    public Transform _3enemyCanhao;
    public Transform _3pivotEnemyCanhao;

    [Header("3EnemyCanhao")]
    public float _3timeSpawn02;
    public float _3curTimeSpawn02;
    public Transform _3enemyDuoCanhao;
    public Transform _3pivotEnemyDuoCanhao;

    [Header("3BoxGun")]
    public float _3timeSpawn03;
    public float _3curTimeSpawn03;
    public Transform _3BoxGun;
    public Transform _3pivotBoxGun;

    [Header("3GroupCanhao")]
    public float _3timeSpawn04;
    public float _3curTimeSpawn04;
    public Transform _3GroupCanhao;
    public Transform _3pivotGroupCanhao;

    [Header("3GroupLongLacraia")]
    public float _3timeSpawn05;
    public float _3curTimeSpawn05;
    public Transform _3GroupLongLacraia;
    public Transform _3pivotGroupLongLacraia;

    [Header("BossesFase03")]
    public float timeSpawnBosses03;
    /// <summary>
    /// Countdown for the three-way phase-3 boss roll; it reloads from timeSpawnBosses03 whichever
    /// boss is chosen.
    /// </summary>
    public float curTimeSpawnBosses03;

    [Header("Enemy10Pat")]
    public Transform enemy10Pat03;
    public Transform pivotEnemy10Pat03;

    [Header("EnemyBigEyeBoss")]
    public Transform enemyBigEyeBoss03;
    public Transform pivotEnemyBigEyeBoss03;

    [Header("EnemyCanhaoBoss")]
    public Transform enemyCanhaoBoss03;
    public Transform pivotEnemyCanhaoBoss03;
    #endregion

    #region FinalPhase
    [Header("FinalPhase")]
    public float finalTimeSpawn;
    /// <summary>
    /// Only counted down once curGeneralTime reaches 40000. From then on it runs alongside the
    /// phase-2 common set and whichever of the phase-2-only or phase-3 sets is active.
    /// </summary>
    public float finalCurTimeSpawn;
    public Transform finalEnemy;
    public Transform finalPivotEnemy;
    #endregion

    #region FinalPhase02
    [Header("FinalPhase02")]
    public float finalTimeSpawn02;
    /// <summary>
    /// Only counted down once curGeneralTime reaches 80000. By then FinalPhase is still running
    /// too, so both final spawners fire side by side.
    /// </summary>
    public float finalCurTimeSpawn02;
    public Transform finalEnemy02;
    public Transform finalPivotEnemy02;
    #endregion

    [Header("3GroupLacraia")]
    public float _3minTimeSpawnGroupLacraia;
    public float _3maxTimeSpawnGroupLacraia;
    /// <summary>
    /// Starts from the inspector value, unlike the other min/max countdowns, which Start rolls; it
    /// is only rerolled from the min/max pair after the first group spawns.
    /// </summary>
    public float _3curTimeSpawnGroupLacraia;
    public Transform _3GroupLacraia;
    public Transform _3pivotGroupLacraia;

    #region 
    [Header("MeteorCristal")]
    public float minTimeSpawnMeteorCristal;
    public float maxTimeSpawnMeteorCristal;
    /// <summary>
    /// Random-interval countdowns like this one are seeded in Start and rerolled after each spawn,
    /// so gaps vary between min and max; with min 3 and max 7 a gap of 4.2 is as likely as one of
    /// 6.9.
    /// </summary>
    public float curTimeSpawnMeteorCristal;
    public Transform meteorCristal;
    public Transform pivotMeteorCristal;

    [Header("MeteorGiant")]
    public float minTimeSpawnMeteorGiant;
    public float maxTimeSpawnMeteorGiant;
    public float curTimeSpawnMeteorGiant;
    public Transform meteorGiant;
    public Transform pivotMeteorGiant;

    [Header("BoxAmmo")]
    public float minTimeSpawnBoxAmmo;
    public float maxTimeSpawnBoxAmmo;
    public float curTimeSpawnBoxAmmo;
    public Transform boxAmmo;
    public Transform pivotBoxAmmo;

    [Header("EnemyShoot16")]
    public float minTimeSpawnEnemyShoot16;
    public float maxTimeSpawnEnemyShoot16;
    public float curTimeSpawnEnemyShoot16;
    public Transform enemyShoot16;
    public Transform pivotEnemyShoot16;

    [Header("EnemyLacraia15")]
    public float minTimeSpawnEnemyLacraia15;
    public float maxTimeSpawnEnemyLacraia15;
    public float curTimeSpawnEnemyLacraia15;
    public Transform enemyLacraia15;
    public Transform pivotEnemyLacraia15;

    #endregion

    #region Start
    /// <summary>
    /// Runs once before the first Update, so the five min/max spawners below never start from their
    /// inspector cur value; the group lacraia countdown is not seeded here.
    /// </summary>
    private void Start()
    {
        // Float Random.Range includes both ends, so min equal to max gives a fixed first delay,
        // and swapped bounds still return a value between them.
        curTimeSpawnMeteorCristal = Random.Range(minTimeSpawnMeteorCristal, maxTimeSpawnMeteorCristal);
        curTimeSpawnMeteorGiant = Random.Range(minTimeSpawnMeteorGiant, maxTimeSpawnMeteorGiant);
        curTimeSpawnBoxAmmo = Random.Range(minTimeSpawnBoxAmmo, maxTimeSpawnBoxAmmo);
        curTimeSpawnEnemyShoot16 = Random.Range(minTimeSpawnEnemyShoot16, maxTimeSpawnEnemyShoot16);
        curTimeSpawnEnemyLacraia15 = Random.Range(minTimeSpawnEnemyLacraia15, maxTimeSpawnEnemyLacraia15);
    }
    #endregion

    #region Update
    /// <summary>
    /// Order matters only in that the clock is advanced before the phase test, so the frame that
    /// crosses a mark already runs the new phase's spawners.
    /// </summary>
    void Update()
    {
        // While game over is true nothing moves: not the clock, not any countdown. Everything
        // resumes from the same values if the flag is cleared.
        if (!GerenciaCena.instance.isGameOver)
        {
            if (!isStopCurGeneral)
            {
                // Frame-rate independent step; the same product is subtracted from each active
                // countdown, keeping clock and countdowns on one scale.
                curGeneralTime += speedGeneralTime * Time.deltaTime;
            }

            // The lower bound keeps a negative clock out of phase 1; once the clock passes
            // inicioFase2 the phase-1 spawners are never called again, because this class never
            // lowers the clock.
            if ((curGeneralTime >= 0) && (curGeneralTime < inicioFase2))
            {
                SpawnMeteor();
                SpawnBoxGun();
                SpawnEnemy01();
                SpawnEnemy02();
                SpawnEnemy03();
                SpawnEnemy04Duplicate();
                SpawnEnemyAjuBoss02();
                SpawnBoxLife();
                SpawnBossesFase01();
            }
            else if (curGeneralTime >= inicioFase2)
            {
                // Phase-2 spawners called here keep running for the rest of the run, through phase
                // 3 and both final phases.
                _2SpawnMeteor();
                _2SpawnEnemy01();
                _2SpawnEnemy02();
                _2SpawnBoxLife();
                _2SpawnEnemy07();
                _2SpawnEnemy08();
                _2SpawnEnemy09();

                // The test on inicioFase2 repeats the else-if condition; the real limit is the
                // upper bound, which switches these spawners and the phase-2 boss roll off at
                // inicioFase3.
                if ((curGeneralTime >= inicioFase2) && (curGeneralTime < inicioFase3))
                {
                    _2SpawnBoxGun();
                    _2SpawnEnemy03();
                    _2SpawnEnemy06();

                    SpawnBossesFase02();
                }

                // Not exclusive with the block above when inicioFase3 is at or below inicioFase2;
                // in that order the phase-2-only block never runs and this one takes over
                // directly.
                if (curGeneralTime >= inicioFase3)
                {
                    _3SpawnEnemyCanhao();
                    _3SpawnEnemyDuoCanhao();
                    _3SpawnBoxGun();
                    _3SpawnGroupCanhao();
                    _3SpawnGroupLongLacraia();

                    SpawnBossesFase03();
                }

                // Fixed clock marks independent of the inspector phase marks. Example: with speed
                // 10 the first final spawner joins after 4000 seconds and the second after 8000,
                // and both then keep firing together.
                if (curGeneralTime >= 40000)
                {
                    FinalPhase();
                }

                if(curGeneralTime >= 80000)
                {
                    FinalPhase02();
                }
            }
            // Called outside the phase tests, so these six spawners run in every phase, including
            // before phase 1 when the clock is negative; only game over stops them.
            _3SpawnGroupLacraia();

            SpawnMeteorCristal();
            SpawnMeteorGiant();
            SpawnBoxAmmo();
            SpawnEnemyShoot16();
            SpawnEnemyLacraia15();
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Template shared by every fixed-interval spawner below: subtract the frame step, and on
    /// reaching zero move the pivot, instantiate, then reload the interval.
    /// </summary>
    void SpawnMeteor()
    {
        curTimeSpawn -= speedGeneralTime * Time.deltaTime;

        // Using <= lets a countdown that starts at exactly 0 spawn at once. A countdown can
        // overshoot below zero, but at most one spawn happens per frame.
        if (curTimeSpawn <= 0)
        {
            // x is picked uniformly in [-8, 8] with y fixed at 6.18 and z at 0, giving a random
            // point along one horizontal line.
            pivotMeteor.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            // Position and rotation are read back from the pivot, so its rotation set in the scene
            // becomes the spawned object's rotation.
            Instantiate(meteor, pivotMeteor.position, pivotMeteor.rotation);
            // Reloading rather than adding drops any overshoot. Example: timer 0.05, step 0.2
            // gives -0.15; after the spawn it is set to timeSpawn, not timeSpawn - 0.15, so actual
            // gaps run slightly longer than the interval.
            curTimeSpawn = timeSpawn;
        }
    }

    /// <summary>
    /// Same fixed-interval template; only the box-gun fields differ.
    /// </summary>
    void SpawnBoxGun()
    {
        curTimeSpawn02 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn02 <= 0)
        {
            pivotBoxGun.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(boxGun, pivotBoxGun.position, pivotBoxGun.rotation);
            curTimeSpawn02 = timeSpawn02;
        }
    }

    /// <summary>
    /// Same template with its own countdown, so several enemy kinds can spawn in one frame when
    /// their countdowns hit zero together.
    /// </summary>
    void SpawnEnemy01()
    {
        curTimeSpawn03 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn03 <= 0)
        {
            pivotEnemy01.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemy01, pivotEnemy01.position, pivotEnemy01.rotation);
            curTimeSpawn03 = timeSpawn03;
        }
    }

    void SpawnEnemy02()
    {
        curTimeSpawn04 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn04 <= 0)
        {
            pivotEnemy02.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemy02, pivotEnemy02.position, pivotEnemy02.rotation);
            curTimeSpawn04 = timeSpawn04;
        }
    }

    void SpawnEnemy03()
    {
        curTimeSpawn05 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn05 <= 0)
        {
            pivotEnemy03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemy03, pivotEnemy03.position, pivotEnemy03.rotation);
            curTimeSpawn05 = timeSpawn05;
        }
    }

    void SpawnEnemy04Duplicate()
    {
        curTimeSpawn06 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn06 <= 0)
        {
            pivotEnemy04Duplicate.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemy04Duplicate, pivotEnemy04Duplicate.position, pivotEnemy04Duplicate.rotation);
            curTimeSpawn06 = timeSpawn06;
        }
    }

    void SpawnEnemyAjuBoss02()
    {
        curTimeSpawn07 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn07 <= 0)
        {
            pivotEnemyAjuBoss02.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemyAjuBoss02, pivotEnemyAjuBoss02.position, pivotEnemyAjuBoss02.rotation);
            curTimeSpawn07 = timeSpawn07;
        }
    }

    void SpawnBoxLife()
    {
        curTimeSpawn08 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawn08 <= 0)
        {
            pivotBoxLife.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(boxLife, pivotBoxLife.position, pivotBoxLife.rotation);
            curTimeSpawn08 = timeSpawn08;
        }
    }

    /// <summary>
    /// Phase-1 boss choice. Early on only enemy05Pat appears; later each roll is a coin flip until
    /// enemy11Boss has appeared once, after which enemy05Pat is the only outcome.
    /// </summary>
    void SpawnBossesFase01()
    {
        curTimeSpawnBosses01 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnBosses01 <= 0)
        {
            // Mixes clock and interval. Example: with timeSpawnBosses01 = 200, every boss that
            // fires while curGeneralTime <= 300 is enemy05Pat; the first roll that can give
            // enemy11Boss is one whose countdown expires after 300.
            if (curGeneralTime <= (timeSpawnBosses01 + 100f))
            {
                pivotEnemy05Pat.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemy05Pat, pivotEnemy05Pat.position, pivotEnemy05Pat.rotation);
                curTimeSpawnBosses01 = timeSpawnBosses01;
            }
            else
            {
                // Integer Random.Range excludes its upper bound, so n is 1 to 100 and n <= 50 is
                // an even 50% split.
                int n = Random.Range(1, 101);

                // Once the flag is set, this branch and the roll are skipped in effect; n is still
                // drawn but not used.
                if (!wasEnemy11Boss)
                {
                    if (n <= 50)
                    {
                        pivotEnemy05Pat.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                        Instantiate(enemy05Pat, pivotEnemy05Pat.position, pivotEnemy05Pat.rotation);
                        curTimeSpawnBosses01 = timeSpawnBosses01;
                    }
                    else
                    {
                        pivotEnemy11Boss.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                        Instantiate(enemy11Boss, pivotEnemy11Boss.position, pivotEnemy11Boss.rotation);
                        curTimeSpawnBosses01 = timeSpawnBosses01;
                        // Set right after the spawn so the next expiry can only give enemy05Pat.
                        wasEnemy11Boss = true;
                    }
                }
                else
                {
                    pivotEnemy05Pat.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                    Instantiate(enemy05Pat, pivotEnemy05Pat.position, pivotEnemy05Pat.rotation);
                    curTimeSpawnBosses01 = timeSpawnBosses01;
                }
            }
        }
    }

    /// <summary>
    /// Phase-2 meteor spawner; its countdown starts shrinking only at inicioFase2 and continues
    /// through every later phase.
    /// </summary>
    void _2SpawnMeteor()
    {
        _2curTimeSpawn -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn <= 0)
        {
            _2pivotMeteor.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2meteor, _2pivotMeteor.position, _2pivotMeteor.rotation);
            _2curTimeSpawn = _2timeSpawn;
        }
    }

    void _2SpawnBoxGun()
    {
        _2curTimeSpawn02 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn02 <= 0)
        {
            _2pivotBoxGun.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2boxGun, _2pivotBoxGun.position, _2pivotBoxGun.rotation);
            _2curTimeSpawn02 = _2timeSpawn02;
        }
    }

    void _2SpawnEnemy01()
    {
        _2curTimeSpawn03 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn03 <= 0)
        {
            _2pivotEnemy01.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy01, _2pivotEnemy01.position, _2pivotEnemy01.rotation);
            _2curTimeSpawn03 = _2timeSpawn03;
        }
    }

    void _2SpawnEnemy02()
    {
        _2curTimeSpawn04 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn04 <= 0)
        {
            _2pivotEnemy02.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy02, _2pivotEnemy02.position, _2pivotEnemy02.rotation);
            _2curTimeSpawn04 = _2timeSpawn04;
        }
    }

    void _2SpawnEnemy03()
    {
        _2curTimeSpawn05 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn05 <= 0)
        {
            _2pivotEnemy03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy03, _2pivotEnemy03.position, _2pivotEnemy03.rotation);
            _2curTimeSpawn05 = _2timeSpawn05;
        }
    }

    void _2SpawnEnemy04Duplicate()
    {
        _2curTimeSpawn06 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn06 <= 0)
        {
            _2pivotEnemy04Duplicate.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy04Duplicate, _2pivotEnemy04Duplicate.position, _2pivotEnemy04Duplicate.rotation);
            _2curTimeSpawn06 = _2timeSpawn06;
        }
    }

    void _2SpawnBoxLife()
    {
        _2curTimeSpawn08 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn08 <= 0)
        {
            _2pivotBoxLife.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2boxLife, _2pivotBoxLife.position, _2pivotBoxLife.rotation);
            _2curTimeSpawn08 = _2timeSpawn08;
        }
    }

    /// <summary>
    /// Part of the phase-2-only set, so it stops with its countdown frozen once the clock reaches
    /// inicioFase3.
    /// </summary>
    void _2SpawnEnemy06()
    {
        _2curTimeSpawn09 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn09 <= 0)
        {
            _2pivotEnemy06.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy06, _2pivotEnemy06.position, _2pivotEnemy06.rotation);
            _2curTimeSpawn09 = _2timeSpawn09;
        }
    }

    void _2SpawnEnemy07()
    {
        _2curTimeSpawn10 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn10 <= 0)
        {
            _2pivotEnemy07.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy07, _2pivotEnemy07.position, _2pivotEnemy07.rotation);
            _2curTimeSpawn10 = _2timeSpawn10;
        }
    }

    void _2SpawnEnemy08()
    {
        _2curTimeSpawn11 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn11 <= 0)
        {
            _2pivotEnemy08.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy08, _2pivotEnemy08.position, _2pivotEnemy08.rotation);
            _2curTimeSpawn11 = _2timeSpawn11;
        }
    }

    void _2SpawnEnemy09()
    {
        _2curTimeSpawn12 -= speedGeneralTime * Time.deltaTime;

        if (_2curTimeSpawn12 <= 0)
        {
            _2pivotEnemy09.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_2enemy09, _2pivotEnemy09.position, _2pivotEnemy09.rotation);
            _2curTimeSpawn12 = _2timeSpawn12;
        }
    }

    /// <summary>
    /// Each expiry picks enemy10Pat or enemyBigEyeBoss with equal odds, and both can recur any
    /// number of times.
    /// </summary>
    void SpawnBossesFase02()
    {
        curTimeSpawnBosses02 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnBosses02 <= 0)
        {
            int n = Random.Range(1, 101);

            // With n in 1..100, values 1 to 50 give enemy10Pat and 51 to 100 give enemyBigEyeBoss.
            if (n <= 50)
            {
                pivotEnemy10Pat.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemy10Pat, pivotEnemy10Pat.position, pivotEnemy10Pat.rotation);
                curTimeSpawnBosses02 = timeSpawnBosses02;
            }
            else
            {
                pivotEnemyBigEyeBoss.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemyBigEyeBoss, pivotEnemyBigEyeBoss.position, pivotEnemyBigEyeBoss.rotation);
                curTimeSpawnBosses02 = timeSpawnBosses02;
            }
        }
    }

    /// <summary>
    /// Phase-3 spawner; it shares the top-edge line of the earlier spawners rather than the
    /// right-side point used by the group spawners.
    /// </summary>
    void _3SpawnEnemyCanhao()
    {
        _3curTimeSpawn01 -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawn01 <= 0)
        {
            _3pivotEnemyCanhao.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_3enemyCanhao, _3pivotEnemyCanhao.position, _3pivotEnemyCanhao.rotation);
            _3curTimeSpawn01 = _3timeSpawn01;
        }
    }

    void _3SpawnEnemyDuoCanhao()
    {
        _3curTimeSpawn02 -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawn02 <= 0)
        {
            _3pivotEnemyDuoCanhao.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_3enemyDuoCanhao, _3pivotEnemyDuoCanhao.position, _3pivotEnemyDuoCanhao.rotation);
            _3curTimeSpawn02 = _3timeSpawn02;
        }
    }

    void _3SpawnBoxGun()
    {
        _3curTimeSpawn03 -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawn03 <= 0)
        {
            _3pivotBoxGun.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(_3BoxGun, _3pivotBoxGun.position, _3pivotBoxGun.rotation);
            _3curTimeSpawn03 = _3timeSpawn03;
        }
    }

    void _3SpawnGroupCanhao()
    {
        _3curTimeSpawn04 -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawn04 <= 0)
        {
            // Groups enter from a fixed x of 14 instead of the top line; Random.Range(-0f, 4f) is
            // the same as (0, 4), so this group appears only in the upper half, y 0 to 4.
            _3pivotGroupCanhao.position = new Vector3(14f, Random.Range(-0f, 4f), 0);
            Instantiate(_3GroupCanhao, _3pivotGroupCanhao.position, _3pivotGroupCanhao.rotation);
            _3curTimeSpawn04 = _3timeSpawn04;
        }
    }

    void _3SpawnGroupLongLacraia()
    {
        _3curTimeSpawn05 -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawn05 <= 0)
        {
            // Same right-side entry as the group above, but y covers the full -4 to 4 range.
            _3pivotGroupLongLacraia.position = new Vector3(14f, Random.Range(-4f, 4f), 0);
            Instantiate(_3GroupLongLacraia, _3pivotGroupLongLacraia.position, _3pivotGroupLongLacraia.rotation);
            _3curTimeSpawn05 = _3timeSpawn05;
        }
    }

    /// <summary>
    /// Three-way boss roll on the same 1..100 draw as the earlier boss spawners.
    /// </summary>
    void SpawnBossesFase03()
    {
        curTimeSpawnBosses03 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnBosses03 <= 0)
        {
            int n = Random.Range(1, 101);

            // n 1 to 20 gives enemy10Pat03 (20%), 21 to 60 gives enemyBigEyeBoss03 (40%), and 61
            // to 100 gives enemyCanhaoBoss03 (40%); the three tests cover every value, so each
            // expiry spawns exactly one boss.
            if (n <= 20)
            {
                pivotEnemy10Pat03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemy10Pat03, pivotEnemy10Pat03.position, pivotEnemy10Pat03.rotation);
                curTimeSpawnBosses03 = timeSpawnBosses03;
            }
            else if ((n > 20) && (n <= 60))
            {
                pivotEnemyBigEyeBoss03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemyBigEyeBoss03, pivotEnemyBigEyeBoss03.position, pivotEnemyBigEyeBoss03.rotation);
                curTimeSpawnBosses03 = timeSpawnBosses03;
            }
            else if (n > 60)
            {
                pivotEnemyCanhaoBoss03.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
                Instantiate(enemyCanhaoBoss03, pivotEnemyCanhaoBoss03.position, pivotEnemyCanhaoBoss03.rotation);
                curTimeSpawnBosses03 = timeSpawnBosses03;
            }
        }
    }

    /// <summary>
    /// Fixed-interval spawner for the first final enemy; called every frame once the clock is at or
    /// past 40000.
    /// </summary>
    void FinalPhase()
    {
        finalCurTimeSpawn -= speedGeneralTime * Time.deltaTime;

        if(finalCurTimeSpawn <= 0)
        {
            finalPivotEnemy.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(finalEnemy, finalPivotEnemy.position, finalPivotEnemy.rotation);
            finalCurTimeSpawn = finalTimeSpawn;
        }
    }

    /// <summary>
    /// Fixed-interval spawner for the second final enemy; called every frame once the clock is at
    /// or past 80000.
    /// </summary>
    void FinalPhase02()
    {
        finalCurTimeSpawn02 -= speedGeneralTime * Time.deltaTime;

        if (finalCurTimeSpawn02 <= 0)
        {
            finalPivotEnemy02.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(finalEnemy02, finalPivotEnemy02.position, finalPivotEnemy02.rotation);
            finalCurTimeSpawn02 = finalTimeSpawn02;
        }
    }

    /// <summary>
    /// Runs in every phase and enters from the right side like the other group spawners, but with a
    /// random gap after each spawn.
    /// </summary>
    void _3SpawnGroupLacraia()
    {
        _3curTimeSpawnGroupLacraia -= speedGeneralTime * Time.deltaTime;

        if (_3curTimeSpawnGroupLacraia <= 0)
        {
            _3pivotGroupLacraia.position = new Vector3(14f, Random.Range(-4f, 4f), 0);
            Instantiate(_3GroupLacraia, _3pivotGroupLacraia.position, _3pivotGroupLacraia.rotation);
            // The reroll happens only after a spawn, so the first gap is whatever value the
            // inspector holds for the countdown.
            _3curTimeSpawnGroupLacraia = Random.Range(_3minTimeSpawnGroupLacraia, _3maxTimeSpawnGroupLacraia);
        }
    }

    /// <summary>
    /// Random-interval version of the top-line template, seeded in Start and active from the very
    /// first frame in every phase.
    /// </summary>
    void SpawnMeteorCristal()
    {
        curTimeSpawnMeteorCristal -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnMeteorCristal <= 0)
        {
            pivotMeteorCristal.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(meteorCristal, pivotMeteorCristal.position, pivotMeteorCristal.rotation);
            // A fresh interval is drawn for each spawn, so successive gaps are independent and can
            // differ widely if min and max are far apart.
            curTimeSpawnMeteorCristal = Random.Range(minTimeSpawnMeteorCristal, maxTimeSpawnMeteorCristal);
        }
    }

    /// <summary>
    /// Same random-interval template as SpawnMeteorCristal, with its own min/max pair and
    /// countdown.
    /// </summary>
    void SpawnMeteorGiant()
    {
        curTimeSpawnMeteorGiant -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnMeteorGiant <= 0)
        {
            pivotMeteorGiant.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(meteorGiant, pivotMeteorGiant.position, pivotMeteorGiant.rotation);
            curTimeSpawnMeteorGiant = Random.Range(minTimeSpawnMeteorGiant, maxTimeSpawnMeteorGiant);
        }
    }

    /// <summary>
    /// Ammo boxes follow the random-interval template and keep coming in every phase.
    /// </summary>
    void SpawnBoxAmmo()
    {
        curTimeSpawnBoxAmmo -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnBoxAmmo <= 0)
        {
            pivotBoxAmmo.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(boxAmmo, pivotBoxAmmo.position, pivotBoxAmmo.rotation);
            curTimeSpawnBoxAmmo = Random.Range(minTimeSpawnBoxAmmo, maxTimeSpawnBoxAmmo);
        }
    }

    /// <summary>
    /// Random-interval enemy spawner that, like the other always-on spawners, is not tied to any
    /// phase mark.
    /// </summary>
    void SpawnEnemyShoot16()
    {
        curTimeSpawnEnemyShoot16 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnEnemyShoot16 <= 0)
        {
            pivotEnemyShoot16.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemyShoot16, pivotEnemyShoot16.position, pivotEnemyShoot16.rotation);
            curTimeSpawnEnemyShoot16 = Random.Range(minTimeSpawnEnemyShoot16, maxTimeSpawnEnemyShoot16);
        }
    }

    /// <summary>
    /// Last of the always-on random spawners; with the others it is called after the phase blocks
    /// in each frame.
    /// </summary>
    void SpawnEnemyLacraia15()
    {
        curTimeSpawnEnemyLacraia15 -= speedGeneralTime * Time.deltaTime;

        if (curTimeSpawnEnemyLacraia15 <= 0)
        {
            pivotEnemyLacraia15.position = new Vector3(Random.Range(-8f, 8f), 6.18f, 0);
            Instantiate(enemyLacraia15, pivotEnemyLacraia15.position, pivotEnemyLacraia15.rotation);
            curTimeSpawnEnemyLacraia15 = Random.Range(minTimeSpawnEnemyLacraia15, maxTimeSpawnEnemyLacraia15);
        }
    }
    #endregion
}
