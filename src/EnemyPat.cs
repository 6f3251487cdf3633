/*
 * Drives a boss that drops in with a one-time downward push and then, after timeIntro seconds,
 * patrols horizontally at speedRig, reversing at each trigger tagged Barrera. It shares the
 * lifetime, shooting, contact damage and death flow of Enemy01. A kill awards score and spawns an
 * explosion or a two-way split, shakes the camera, and drops a crystal only when the boss did not
 * die by touching the player. It may also spawn the winner panel and unlock achievements for
 * bosses 1, 3, 4 and 5 on non-mobile builds.
 */
using UnityEngine;

public class EnemyPat : MonoBehaviour
{

    public int enemyDamage;
    public Transform explosion, pivotExplosion;
    public int health;
    public float speed;
    public int score;
    public float lifeTime, speedLifeTime;
    /// <summary>
    /// The patrol writes velocity to this Inspector-assigned body, which is separate from the
    /// Rigidbody2D fetched in Start.
    /// </summary>
    public Rigidbody2D rigEnemy;
    public float speedRig;
    public float timeIntro;
    int direction;
    bool isSpawnOnCollisionPlayer;
    bool isMorto; // set by the first death, so later hits before the destroy do nothing

    [Header("Shooter")]
    public bool isShooter;
    public Transform shoot, pivotShoot;
    public float timeShoot, curTimeShoot;

    [Header("Duplicate")]
    public bool isDuplicate;
    public Transform duplicate, pivotDuplicate01, pivotDuplicate02, feedbackDeath, pivotFeedbackDeath;

    [Header("ShowWinnerPanel")]
    [SerializeField] bool isSpawnShowWinnerPanel ;
    [SerializeField] Transform showWinnerPanel;

    [Header("Cristals")]
    [SerializeField] bool isSpawnCristal = true; 
    [SerializeField] Transform cristal;

    [Header("Achievements")]
    [SerializeField] bool isAchievement;
    [SerializeField] int bossAtual;

    bool isIntro = true, isRight = true;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);

        // The integer Random.Range excludes the upper bound, so direction is 1 or 2 with equal
        // chance, choosing the starting side.
        direction = Random.Range(1,3);
        if (direction == 1) { isRight = true;} else if (direction == 2) {isRight = false;}
    }

 
    void Update()
    {
        LifeTime();

        if (isShooter) {Shooting();}

        timeIntro -= 1 * Time.deltaTime;
        // Once the countdown passes zero, Patrulhar runs every frame; timeIntro keeps falling, but
        // only its sign matters.
        if (timeIntro <= 0) {
            isIntro = false;
            Patrulhar();
        }
    }

    void Patrulhar() {
        if(!isIntro){
            if (isRight) {
                // Velocity is overwritten each frame with a zero vertical part, so the entry push
                // stops once the patrol begins.
                rigEnemy.velocity = new Vector2(1 * speedRig, 0);
            } else if (!isRight) {
                rigEnemy.velocity = new Vector2(-1 * speedRig, 0);
            }
        }
        
    }

    private void OnTriggerEnter2D(Collider2D collision) {

        if (!isMorto && collision.gameObject.CompareTag("Player")) 
        {
            // Touching the player damages it and kills the boss without awarding score.
            collision.gameObject.GetComponent<Player>().TakeDamage(enemyDamage);
            isSpawnOnCollisionPlayer = true;
            ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f,0.2f,0.3f,3.5f,1.0f,20,0.8f);

            Morrer();
        }

        // Barrier hits during the intro are ignored, so a boss entering through a barrier does not
        // turn; after that, each hit flips the direction once.
        if (!isIntro && collision.gameObject.CompareTag("Barrera")) {
            if (isRight) {isRight = false; } else if (!isRight) {isRight = true;}
        }
    }

    void LifeTime() {
        // For example, a lifeTime of 30 with a speedLifeTime of 1 removes the boss after 30
        // seconds, with no score or explosion.
        lifeTime -= speedLifeTime * Time.deltaTime;
        if (lifeTime <= 0) {
            Destroy(gameObject);
        }
    }

    public void TakeDamage(int damage)
    {
        // Damage beyond the remaining health also kills, and score is awarded before either death
        // path runs.
        health -= damage;
        if (health <= 0 && !isMorto) {

            if (!isDuplicate)
            {
                GameController.instance.UpdateScoreText(score);
                Morrer();
                
            } 
            else if (isDuplicate)
            {
                GameController.instance.UpdateScoreText(score);
                MorrerDuplicate();
            }
        }
    }

     private void Morrer() {
        isMorto = true;
        // Unlike Enemy01, this path does not request the FirstKill achievement.
        Instantiate(explosion, pivotExplosion.position, pivotExplosion.rotation);
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f,0.1f,0.3f,3.5f,1.0f,20,0.6f);
        if(isSpawnCristal && !isSpawnOnCollisionPlayer) {Instantiate(cristal, pivotExplosion.position, pivotExplosion.rotation);}

        //ACHIEVMENT ON
        if (PlayerPrefs.GetInt("IsMobile") == 0 && isAchievement) {ActiveAchievement();}

        //SHOW WINNER PANEL
        if (isSpawnShowWinnerPanel) {Instantiate(showWinnerPanel, pivotExplosion.position, pivotExplosion.rotation);}
        Destroy(gameObject);
    }

    private void MorrerDuplicate() {
        isMorto = true;
        Instantiate(feedbackDeath, pivotFeedbackDeath.position, pivotFeedbackDeath.rotation);
        Instantiate(duplicate, pivotDuplicate01.position, pivotDuplicate01.rotation);
        // Unlike Enemy01, both copies are always spawned, so pivotDuplicate02 must be assigned.
        Instantiate(duplicate, pivotDuplicate02.position, pivotDuplicate02.rotation);
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f,0.1f,0.3f,3.5f,1.0f,20,0.6f);
        if(isSpawnCristal && !isSpawnOnCollisionPlayer) {Instantiate(cristal, pivotExplosion.position, pivotExplosion.rotation);}

        //ACHIEVMENT ON
        if (PlayerPrefs.GetInt("IsMobile") == 0 && isAchievement) {ActiveAchievement();}

        //SHOW WINNER PANEL
        if (isSpawnShowWinnerPanel) {Instantiate(showWinnerPanel, pivotExplosion.position, pivotExplosion.rotation);}
        
        Destroy(gameObject); 
    }

    void Shooting() {
        curTimeShoot -= 1 * Time.deltaTime;
        if (curTimeShoot <= 0) {
            // The countdown resets only after reaching zero, so shots come every timeShoot seconds
            // after the first.
            curTimeShoot = timeShoot;
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
        }

    }

    void ActiveAchievement() {
        // bossAtual 2 is not handled here, and any value other than 1, 3, 4 or 5 unlocks nothing.
        // Each listed boss also adds to StatBosses in infinity mode.
        if (bossAtual == 1) {
            Achievement.instance.UnlockAchivement("KillBoss01");

            if (GameController.instance.isInfintyMode) {
                Achievement.instance.statBosses += 1;
                Achievement.instance.SetStat("StatBosses",Achievement.instance.statBosses);
            }
        } else if (bossAtual == 3) {
            Achievement.instance.UnlockAchivement("KillBoss03");
            
            if (GameController.instance.isInfintyMode) {
                Achievement.instance.statBosses += 1;
                Achievement.instance.SetStat("StatBosses",Achievement.instance.statBosses);
            }

        } else if (bossAtual == 4) {
            Achievement.instance.UnlockAchivement("KillBoss04");

            if (GameController.instance.isInfintyMode) {
                Achievement.instance.statBosses += 1;
                Achievement.instance.SetStat("StatBosses",Achievement.instance.statBosses);
            }

        } else if (bossAtual == 5) {
            Achievement.instance.UnlockAchivement("KillBoss05");

            if (GameController.instance.isInfintyMode) {
                Achievement.instance.statBosses += 1;
                Achievement.instance.SetStat("StatBosses",Achievement.instance.statBosses);
            }

        }

    }
    
}
