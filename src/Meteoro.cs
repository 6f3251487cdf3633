/*
 * A falling meteor that spins, takes damage and explodes. Start may pick a random sprite and then
 * pushes the body along its down direction. Each frame, Update spins the rotationMeteor transform
 * and counts down a lifetime that destroys the object without an explosion. Death comes either
 * from shots through TakeDamage, which awards score, or from touching the player. Both paths run
 * through Morrer, which spawns the explosion and possibly a crystal, and the isMorto flag keeps
 * that from running twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Meteoro : MonoBehaviour
{
    //troca de sprite/icone
    [SerializeField]
    private bool isTrocaSprite;
    SpriteRenderer spriteRenderer;
    [SerializeField]
    private Sprite[] sprite;

    [SerializeField]
    private Transform explosion;
    [SerializeField]
    private Transform pivotExplosion;

    [SerializeField]
    private int damage;
    [SerializeField]
    private bool morrerAoColidir = true;

    public int health;
    [SerializeField]
    private float speed;

    [SerializeField]
    private int score;

    [SerializeField]
    private Transform rotationMeteor;
    /// <summary>
    /// This angle accumulates without bound and is applied as an absolute Z rotation each frame.
    /// </summary>
    private float rotationMeteoro;
    [SerializeField]
    private float speedRotationMeteoro;

    [SerializeField]
    private float lifeTime;
    [SerializeField]
    private float speedLifeTime;

    [Header("Cristals")]
    [SerializeField]
    private bool isSpawnCristal;
    [SerializeField]
    private Transform cristal;

    /// <summary>
    /// Set when the meteor hits the player, so that a death from that collision drops no crystal.
    /// </summary>
    private bool isSpawnOnCollisionPlayer;
    private bool isMorto; // set by the first death, so later hits before the destroy do nothing

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (isTrocaSprite)
        {
            // Random.Range with integers excludes the upper bound, so the index runs from 0 to
            // sprite.Length - 1. Only the matching index is applied. Index 4 also turns on crystal
            // spawning.
            int spriteRandom = Random.Range(0, sprite.Length);
            for (int i = 0; i < sprite.Length; i++)
            {
                
                if (spriteRandom == i)
                {
                    spriteRenderer.sprite = sprite[i];

                    if (spriteRandom == 4)
                    {
                        isSpawnCristal = true;
                    }
                }

            }

        }
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);  //Movimenta no spawn
    }

    void Update()
    {
        RotationMeteor();
        LifeTime();
        
    }
    private void RotationMeteor()
    {
        // With speedRotationMeteoro = 90, the meteor turns 90 degrees per second.
        rotationMeteoro += speedRotationMeteoro * Time.deltaTime;
        rotationMeteor.transform.eulerAngles = new Vector3(0, 0, rotationMeteoro);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isMorto && collision.gameObject.CompareTag("Player"))
        {
            // Damage is dealt to the player and shake is applied even when morrerAoColidir is
            // false. In that case the meteor keeps going and can hit again on a later trigger
            // entry.
            collision.gameObject.GetComponent<Player>().TakeDamage(damage);
            isSpawnOnCollisionPlayer = true;
            ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f, .2f, 0.3f, 3.5f, 1f, 20, 0.8f);
            if (morrerAoColidir)
            {
                Morrer();        
            }
        }
    }

    private void LifeTime()
    {
        // The lifetime shrinks at speedLifeTime per second. For example, lifeTime 10 at speed 2
        // lasts 5 seconds. Expiring this way skips the explosion, score and crystal.
        lifeTime -= speedLifeTime * Time.deltaTime;
        if (lifeTime <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void TakeDamage(int damage)
    {
        health -= damage;
        // The isMorto check awards the score only once, even if several hits arrive before Destroy
        // takes effect.
        if (health <= 0 && !isMorto)
        {
            GameController.instance.UpdateScoreText(score);
            Morrer();
        }
    }
    
    private void Morrer()
    {
        isMorto = true;
        // The pivot's rotation is zeroed before spawning, so the explosion and crystal appear
        // upright whatever the meteor's spin.
        pivotExplosion.eulerAngles = new Vector3(0, 0, 0);
        Instantiate(explosion, pivotExplosion.position, pivotExplosion.rotation);
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f, .1f, 0.3f, 3.5f, 1f, 20, 0.6f);
        if (isSpawnCristal && !isSpawnOnCollisionPlayer)
        {
            pivotExplosion.eulerAngles = new Vector3(0, 0, 0);
            Instantiate(cristal, pivotExplosion.position, pivotExplosion.rotation);
        }


        Destroy(gameObject);
    }
}
