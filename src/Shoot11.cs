/*
 * Projectile that flies from a single force along its up axis. It dies when its lifetime drains or
 * when it hits an Enemy, Enemy01 or EnemyPat, dealing shootDamage through that enemy's TakeDamage.
 * On its first hit it also spawns two shoot11Double objects at world angles 90 and -90, splitting
 * sideways. Every death spawns the feedback effect at pivotFeedbackShoot.
 */
using UnityEngine;

public class Shoot11 : MonoBehaviour
{
    public int shootDamage;
    public float tempoDeVida;
    /// <summary>
    /// The rate per second at which tempoDeVida drains; for example, tempoDeVida 2 with
    /// curTempoDeVida 4 lasts half a second.
    /// </summary>
    public float curTempoDeVida;
    public int speed;

    //Feedbacks
    public Transform feedbackShoot;
    public Transform pivotFeedbackShoot;

    //Duplicar shoot
    public Transform shoot11Double;
    public Transform pivotSpawn01;
    public Transform pivotSpawn02;

    /// <summary>
    /// side stays 1, so the death effect always ends up facing world right.
    /// </summary>
    private int side = 1;

    /// <summary>
    /// Ensures the split happens once per projectile, even if more triggers arrive before the
    /// deferred Destroy takes effect.
    /// </summary>
    private bool duplicar = true;

    private void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * speed);
    }

    private void Update()
    {
        //Timer de vida do projétil
        tempoDeVida -= curTempoDeVida * Time.deltaTime;

        if (tempoDeVida <= 0f)
        {
            Morrer();
        }
    }

    //Morte do tiro
    private void Morrer()
    {
        // The effect first copies this shot's rotation; setting right next overrides that, so the
        // effect faces world right regardless of the shot's heading.
        var feedback = Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
        feedback.right = (Vector2.right) * side;
        Destroy(gameObject);
    }

    //Caso colida com alguma coisa
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //Se colidir com algum inimigo meteoro é isso que acontece
        if (collision.gameObject.CompareTag("Enemy"))
        {
            collision.gameObject.GetComponent<Meteoro>().TakeDamage(shootDamage);

            //Checar se pode duplicar
            if (duplicar)
            {
                duplicar = false;

                // eulerAngles sets a world rotation, so the copies leave at fixed 90 and -90
                // degrees, not relative to this shot's heading.
                pivotSpawn01.eulerAngles = new Vector3(0f, 0f, 90f);
                Instantiate(shoot11Double, pivotSpawn01.position, pivotSpawn01.rotation);

                pivotSpawn02.eulerAngles = new Vector3(0f, 0f, -90f);
                Instantiate(shoot11Double, pivotSpawn02.position, pivotSpawn02.rotation);
            }

            // Each object has a single tag, so only one of these three branches runs per trigger
            // call.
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
