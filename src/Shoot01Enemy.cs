/*
 * An enemy projectile that travels along its down direction from spawn. It is removed through
 * Morrer when its lifetime runs out, when it hits the player (dealing shootDamage), or when it
 * hits an object tagged "AjuShild" (shaking the camera). Each removal spawns the feedbackShoot
 * effect at the feedback pivot before destroying the shot.
 */
using UnityEngine;

public class Shoot01Enemy : MonoBehaviour
{
    public int shootDamage;
    public int speed;
    int side = 1;

    public float tempoDeVida;
    /// <summary>
    /// This is the rate at which tempoDeVida drops per second, not a remaining time. For example, 3
    /// at a rate of 1.5 lasts 2 seconds.
    /// </summary>
    public float curTempoDeVida;

    public Transform feedbackShoot;
    public Transform pivotFeedbackShoot;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);  //Movimenta no spawn
    }

    void Update()
    {
        tempoDeVida -= curTempoDeVida * Time.deltaTime;

        if (tempoDeVida <= 0)
        {
            Morrer();
        }
    }

    private void Morrer()
    {
        Transform objectFeedback = Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
        // The effect's right axis is set to world right times side, overriding the spawn
        // rotation's facing.
        objectFeedback.right = Vector2.right * side;
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<Player>().TakeDamage(shootDamage);
            Morrer();
        }
        if (collision.gameObject.CompareTag("AjuShild"))
        {
            ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f, .2f, 0.3f, 3.5f, 1f, 20, 0.4f);
            Morrer();
        }

    }

}
