/*
 * Projectile launched once along its up axis. When its lifetime drains, it spawns two feedback
 * effects at pivotFeedbackShoot and destroys itself. It has no trigger handling, so only the timer
 * ends it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootBoxLife : MonoBehaviour
{
    [SerializeField] private float tempoDeVida;
    [SerializeField] private float curTempoDeVida;
    [SerializeField] private int speed;

    [SerializeField] private Transform feedbackShoot;
    [SerializeField] private Transform feedback02Shoot;
    [SerializeField] private Transform pivotFeedbackShoot;

    private void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * speed);
    }

    private void Update()
    {
        // For example, tempoDeVida 3 with curTempoDeVida 1 lasts three seconds.
        tempoDeVida -= curTempoDeVida * Time.deltaTime;

        if (tempoDeVida <= 0f)
        {
            Morrer();
        }
    }

    private void Morrer()
    {
        //Cria os feedbacks de colisão
        Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
        // The first effect copies the projectile's rotation and this one copies the pivot's, so
        // the two differ only if the pivot is rotated relative to the projectile.
        Instantiate(feedback02Shoot, pivotFeedbackShoot.position, pivotFeedbackShoot.rotation);

        Destroy(gameObject);
    }
}
