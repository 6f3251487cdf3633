/*
 * Splitting projectile with a start-up immunity window. imuneTime drains at speedImuneTime per
 * second, and trigger contacts are ignored until it reaches zero. After that, a hit on an Enemy,
 * Enemy01 or EnemyPat deals shootDamage, spawns two shoot11Double objects at world angles 90 and
 * -90 on the first hit only, and destroys the shot with a feedback effect. The lifetime countdown
 * runs whether or not the shot is immune.
 */
using UnityEngine;

public class Shoot11_1 : MonoBehaviour
{
    [SerializeField] private int shootDamage;
    [SerializeField] private float tempoDeVida;
    [SerializeField] private float curTempoDeVida;
    /// <summary>
    /// For example, imuneTime 0.2 with speedImuneTime 1 ignores all triggers during the first 0.2
    /// seconds.
    /// </summary>
    [SerializeField] private float imuneTime;
    [SerializeField] private float speedImuneTime;
    [SerializeField] private int speed;

    //Feedbacks
    [SerializeField] private Transform feedbackShoot;
    [SerializeField] private Transform pivotFeedbackShoot;

    //Duplicar shoot
    [SerializeField] private Transform shoot11Double;
    [SerializeField] private Transform pivotSpawn01;
    [SerializeField] private Transform pivotSpawn02;

    /// <summary>
    /// side stays 1, so the death effect always faces world right.
    /// </summary>
    private int side = 1;

    private bool duplicar = true;

    private void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * speed);
    }

    private void Update()
    {
        //Timer de vida do projétil
        imuneTime -= speedImuneTime * Time.deltaTime;
        // Both timers drain every frame, and the end of immunity has no effect on the lifetime.
        tempoDeVida -= curTempoDeVida * Time.deltaTime;

        if (tempoDeVida <= 0f)
        {
            Morrer();
        }
    }

    //Morte do tiro
    private void Morrer()
    {
        imuneTime = 30;
        var feedback = Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
        feedback.right = (Vector2.right) * side;
        Destroy(gameObject);
    }

    //Caso colida com alguma coisa
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // OnTriggerEnter2D fires only when contact begins, so an enemy already overlapping when
        // immunity ends is not hit unless it leaves and re-enters.
        if(imuneTime <= 0f)
        {
            //Se colidir com algum inimigo meteoro é isso que acontece
            if (collision.gameObject.CompareTag("Enemy"))
            {
                collision.gameObject.GetComponent<Meteoro>().TakeDamage(shootDamage);

                //Checar se pode duplicar
                if (duplicar)
                {
                    // Cleared before spawning, so the shot splits at most once.
                    duplicar = false;

                    // World angles are set, so the copies head at fixed 90 and -90 degrees
                    // regardless of this shot's direction.
                    pivotSpawn01.eulerAngles = new Vector3(0f, 0f, 90f);
                    Instantiate(shoot11Double, pivotSpawn01.position, pivotSpawn01.rotation);

                    pivotSpawn02.eulerAngles = new Vector3(0f, 0f, -90f);
                    Instantiate(shoot11Double, pivotSpawn02.position, pivotSpawn02.rotation);
                }

                // An object has one tag, so only one of the three branches runs per contact.
                Morrer();
            }

            //Se colidir com algum inimigo01 é isso que acontece
            if (collision.gameObject.CompareTag("Enemy01"))
            {
                collision.gameObject.GetComponent<Enemy01>().TakeDamage(shootDamage);

                //Checar se pode duplicar
                if (duplicar)
                {
                    duplicar = false;

                    pivotSpawn01.eulerAngles = new Vector3(0f, 0f, 90f);
                    Instantiate(shoot11Double, pivotSpawn01.position, pivotSpawn01.rotation);

                    pivotSpawn02.eulerAngles = new Vector3(0f, 0f, -90f);
                    Instantiate(shoot11Double, pivotSpawn02.position, pivotSpawn02.rotation);
                }

                Morrer();
            }

            //Se colidir com algum inimigo Pat é isso que acontece
            if (collision.gameObject.CompareTag("EnemyPat"))
            {
                collision.gameObject.GetComponent<EnemyPat>().TakeDamage(shootDamage);

                //Checar se pode duplicar
                if (duplicar)
                {
                    duplicar = false;

                    pivotSpawn01.eulerAngles = new Vector3(0f, 0f, 90f);
                    Instantiate(shoot11Double, pivotSpawn01.position, pivotSpawn01.rotation);

                    pivotSpawn02.eulerAngles = new Vector3(0f, 0f, -90f);
                    Instantiate(shoot11Double, pivotSpawn02.position, pivotSpawn02.rotation);
                }

                Morrer();
            }
        }
        
    }
}
