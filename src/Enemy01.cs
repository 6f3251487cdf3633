/*
 * Drives an enemy or boss that gets one downward push at spawn, counts down a lifetime and may
 * fire on a timer. It dies either by touching the player or by losing all its health. Death spawns
 * an explosion or splits the enemy into duplicate copies, shakes the camera, and may drop a
 * crystal and the winner panel. On non-mobile builds it also unlocks achievements before the
 * object is destroyed.
 */
using UnityEngine;

public class Enemy01 : MonoBehaviour
{

    public int enemyDamage;
    public Transform explosion, pivotExplosion;
    public int health;
    public float speed;
    public int score;
    public float lifeTime, speedLifeTime;
    /// <summary>
    /// This is set only by contact with the player, and it suppresses the crystal drop for that
    /// death.
    /// </summary>
    bool isSpawnOnCollisionPlayer;
    bool isMorto; // set by the first death, so later hits before the destroy do nothing

    [Header("Shooter")]
    public bool isShooter;
    public Transform shoot, pivotShoot;
    public float timeShoot, curTimeShoot;

    [Header("Duplicate")]
    public bool isDuplicate;
    public Transform duplicate, pivotDuplicate01, pivotDuplicate02, feedbackDeath, pivotFeedbackDeath;
    /// <summary>
    /// When false, a split spawns one copy at pivotDuplicate01 instead of two.
    /// </summary>
    public bool isPivot02 = true;

    [Header("ShowWinnerPanel")]
    [SerializeField] bool isSpawnShowWinnerPanel ;
    [SerializeField] Transform showWinnerPanel;

    [Header("Cristals")]
    [SerializeField] bool isSpawnCristal = true; 
    [SerializeField] Transform cristal;

    [Header("Achievements")]
    [SerializeField] bool isAchievement;
    [SerializeField] int bossAtual;


    void Start()
    {
        // The force is applied once, so speed sets only the initial push; the physics body carries
        // the motion from then on.
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);
    }

 
    void Update()
    {
        LifeTime();

        if (isShooter) {Shooting();}
    }

    private void OnTriggerEnter2D(Collider2D collision) {

        if (!isMorto && collision.gameObject.CompareTag("Player")) 
        {
            // Touching the player deals enemyDamage and kills this enemy without awarding score,
            // because score is added only in TakeDamage.
            collision.gameObject.GetComponent<Player>().TakeDamage(enemyDamage);
            isSpawnOnCollisionPlayer = true;
            ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f,0.2f,0.3f,3.5f,1.0f,20,0.8f);

            Morrer();
        }
    }

    void LifeTime() {
        // lifeTime falls by speedLifeTime per second; for example, 10 with a speed of 2 removes
        // the object after 5 seconds, with no score, crystal or explosion.
        lifeTime -= speedLifeTime * Time.deltaTime;
        if (lifeTime <= 0) {
            Destroy(gameObject);
        }
    }

    public void TakeDamage(int damage)
    {
        // The check is <= 0, so damage beyond the remaining health still kills. Both branches
        // award score first and differ only in whether the enemy splits.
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
        Instantiate(explosion, pivotExplosion.position, pivotExplosion.rotation);
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f,0.1f,0.3f,3.5f,1.0f,20,0.6f);
        // A crystal drops only when the kill comes from damage.
        if(isSpawnCristal && !isSpawnOnCollisionPlayer) {Instantiate(cristal, pivotExplosion.position, pivotExplosion.rotation);}
        
        //SHOW WINNER PANEL
        if (isSpawnShowWinnerPanel) {Instantiate(showWinnerPanel, pivotExplosion.position, pivotExplosion.rotation);}

        if (PlayerPrefs.GetInt("IsMobile") == 0 && isAchievement) {ActiveAchievement();}
        // FirstKill is requested on every non-mobile death through this path, including deaths
        // caused by touching the player.
        if(PlayerPrefs.GetInt("IsMobile")==0){Achievement.instance.UnlockAchivement("FirstKill");}
        Destroy(gameObject);
    }

    private void MorrerDuplicate() {
        isMorto = true;
        Instantiate(feedbackDeath, pivotFeedbackDeath.position, pivotFeedbackDeath.rotation);
        Instantiate(duplicate, pivotDuplicate01.position, pivotDuplicate01.rotation);
        if (isPivot02) {Instantiate(duplicate, pivotDuplicate02.position, pivotDuplicate02.rotation);}
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f,0.1f,0.3f,3.5f,1.0f,20,0.6f);
        if(isSpawnCristal && !isSpawnOnCollisionPlayer) {Instantiate(cristal, pivotExplosion.position, pivotExplosion.rotation);}

        //ACHIEVMENT ON
        if (PlayerPrefs.GetInt("IsMobile") == 0 && isAchievement) {ActiveAchievement();}
        if(PlayerPrefs.GetInt("IsMobile")==0){Achievement.instance.UnlockAchivement("FirstKill");}
        //SHOW WINNER PANEL
        if (isSpawnShowWinnerPanel) {Instantiate(showWinnerPanel, pivotExplosion.position, pivotExplosion.rotation);}
        Destroy(gameObject); 
    }

    void Shooting() {
        curTimeShoot -= 1 * Time.deltaTime;
        // The shot fires when the countdown reaches zero and the countdown then resets to
        // timeShoot, so the first shot waits the initial curTimeShoot and later shots come every
        // timeShoot seconds.
        if (curTimeShoot <= 0) {
            curTimeShoot = timeShoot;
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
        }

    }


    void ActiveAchievement() {
        // Only bossAtual 2 is handled here; any other value unlocks nothing. In infinity mode the
        // boss count is incremented and then stored through SetStat.
        if (bossAtual == 2) {
            Achievement.instance.UnlockAchivement("KillBoss02");

            if (GameController.instance.isInfintyMode) {
                Achievement.instance.statBosses += 1;
                Achievement.instance.SetStat("StatBosses",Achievement.instance.statBosses);
            }
        }
    }
}
