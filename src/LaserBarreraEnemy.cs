/*
 * A laser barrier enemy that slides in, holds still, and optionally retreats. Start shakes the
 * camera and pushes the body left when isRight is set, otherwise right. Once the timeIntro
 * countdown ends, Recuar runs every frame. It holds the body still until isRecuar is set from
 * outside. After that it moves the body back toward its own side at speedRig and destroys it when
 * timeRecuo runs out. A player that touches the trigger takes damage.
 */
using UnityEngine;

public class LaserBarreraEnemy : MonoBehaviour
{
    [SerializeField]
    private int damage;
    [SerializeField]
    private float speed;

    [SerializeField]
    private Rigidbody2D rigEnemy;
    [SerializeField]
    private float speedRig;
    [SerializeField]
    private float timeIntro;
    [SerializeField]
    private float timeRecuo;

    /// <summary>
    /// Public so that other code can start the retreat; nothing in this class sets it.
    /// </summary>
    public bool isRecuar;

    [SerializeField]
    private bool isRight = true;
    private bool isIntro = true;

    void Start()
    {
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.1f, .1f, 0.3f, 3.5f, 0.09f, 20, 7.5f);
        if (isRight) { GetComponent<Rigidbody2D>().AddForce(-transform.right * speed); }
        else if (!isRight) { GetComponent<Rigidbody2D>().AddForce(transform.right * speed); }
    }

    private void Update()
    {
        timeIntro -= 1 * Time.deltaTime;
        // After the intro countdown ends, this branch runs every frame, so Recuar keeps being
        // called for the rest of the object's life.
        if (timeIntro <= 0)
        {
            isIntro = false;
            Recuar();
        }
    }
    private void Recuar()
    {
        if (!isIntro)
        {
            if (!isRecuar)
            {
                // Zeroing the velocity every frame stops the push applied in Start, which holds
                // the barrier in place.
                rigEnemy.velocity = new Vector2(0, 0);
                
            }else if (isRecuar)
            {
                timeRecuo -= 1 * Time.deltaTime;
                if (timeRecuo <= 0)
                {
                    Destroy(gameObject);
                }
                // The retreat goes opposite to the entry push: a right-side barrier entered moving
                // left, so it leaves moving toward +x.
                if (isRight) { rigEnemy.velocity = new Vector2(1 * speedRig, 0); }
                else if (!isRight) { rigEnemy.velocity = new Vector2(-1 * speedRig, 0); }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<Player>().TakeDamage(damage);
        }
    }
}
