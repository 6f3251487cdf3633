/*
 * Controls the player ship. Each frame it clamps health and ammo, pushes both to GameController's
 * display, and sets velocity from the keyboard axes or ControllerPlayer's mobile input. It also
 * pulls nearby Cristal-tagged objects toward the ship. TakeDamage plays a hurt sound, shakes the
 * camera and triggers the damage feedback; the first time health drops to zero in a game, it also
 * flags game over, shows that screen and destroys the player. Start requires active scene objects
 * named LifeBar and FeedbackDamage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rig;
    [SerializeField] private float speed;
    private float direction;
    private float inputDirection;

    [SerializeField] private float speedY;
    private float directionY;
    private float inputDirectionY;

    //Audios
    private AudioSource hurt;

    [SerializeField] private Transform feedback;
    [SerializeField] private Transform pivotFeedback;

    public float distanciaParaColetarCristal;
    public float forcaAtracaoCristals;

    public float maxHealth;
    public float health;
    private Image healthBar;

    private GameObject feedBackDamage;

    public int maxAmmo;
    public int ammo;

    private void Start()
    {
        UpdateAmmo();

        Physics2D.IgnoreLayerCollision(8, 9, false);

        hurt = GetComponent<AudioSource>();

        // GameObject.Find only returns active objects, so LifeBar and FeedbackDamage must be
        // active when the player starts.
        healthBar = GameObject.Find("LifeBar").GetComponent<Image>();

        feedBackDamage = GameObject.Find("FeedbackDamage");
    }

    private void Update()
    {
        // The bar is drawn before health is clamped, so a value above maxHealth is shown unclamped
        // for one frame.
        UpdateHealthBar();

        if (health > maxHealth)
        {
            health = maxHealth;
        }

        UpdateAmmo();

        if (ammo > maxAmmo)
        {
            ammo = maxAmmo;
        }

        PlayerMovements();

        //Atrai os cristais próximos
        foreach (GameObject cristal in GameObject.FindGameObjectsWithTag("Cristal"))
        {
            // Distance is measured from pivotFeedback, but crystals move toward the ship's own
            // position. For example, forcaAtracaoCristals 5 at 60 fps moves a crystal about 0.083
            // units per frame.
            if (Vector2.Distance(pivotFeedback.position, cristal.transform.position) <= distanciaParaColetarCristal)
            {
                cristal.transform.position = Vector2.MoveTowards(cristal.transform.position, transform.position, forcaAtracaoCristals * Time.deltaTime);
            }
        }
    }

    //Movimentos do player
    private void PlayerMovements()
    {
        //Controle mobile
        inputDirection = ControllerPlayer.instance.controllerInputDirection;

        // Keyboard and mobile input are combined, and any positive value from either source gives
        // full speed right; right is checked first, so it wins when the two sources disagree.
        if (Input.GetAxisRaw("Horizontal") > 0f || inputDirection > 0f)
        {
            direction = 1f;

            rig.velocity = new Vector2(direction * speed, rig.velocity.y);
        }

        else if (Input.GetAxisRaw("Horizontal") < 0f || inputDirection < 0f)
        {
            direction = -1f;

            rig.velocity = new Vector2(direction * speed, rig.velocity.y);
        }

        else if (Input.GetAxisRaw("Horizontal") == 0f || inputDirection == 0f)
        {
            // Reached when neither source is positive or negative; this stops horizontal motion
            // and keeps the vertical velocity.
            direction = 0f;

            rig.velocity = new Vector2(direction * speed, rig.velocity.y);
        }
        //Fim controle mobile

        //Controle locomoção Y mobile
        inputDirectionY = ControllerPlayer.instance.controllerInputDirectionY;

        // The vertical axis follows the same rules, with up checked first; only the y component of
        // velocity is replaced.
        if (Input.GetAxisRaw("Vertical") > 0f || inputDirectionY > 0f)
        {
            directionY = 1f;

            rig.velocity = new Vector2(rig.velocity.x, directionY * speedY);
        }

        else if (Input.GetAxisRaw("Vertical") < 0f || inputDirectionY < 0f)
        {
            directionY = -1f;

            rig.velocity = new Vector2(rig.velocity.x, directionY * speedY);
        }

        else if (Input.GetAxisRaw("Vertical") == 0f || inputDirectionY == 0f)
        {
            directionY = 0f;

            rig.velocity = new Vector2(rig.velocity.x, directionY * speedY);
        }
        //Fim controle mobile
    }

    //Interface de Usuário e etc.
    private void UpdateHealthBar()
    {
        // The bar fills to the fraction of maxHealth; for example, 30 of 100 fills 0.3 of the bar.
        healthBar.fillAmount = (health / maxHealth);

        GameController.instance.life = health;
        GameController.instance.UpdateLifeText();
    }

    private void UpdateAmmo()
    {
        // Capacity is capped at 5 on every call, so any larger maxAmmo set elsewhere is reduced
        // within a frame.
        if (maxAmmo > 5)
        {
            maxAmmo = 5;
        }

        GameController.instance.maxAmmoAtual = maxAmmo;
        GameController.instance.ammoAtual = ammo;
    }

    //Habilidades do Player
    private void Morrer()
    {
        Instantiate(feedback, pivotFeedback.position, transform.rotation);
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f, 0.2f, 0.3f, 3.5f, 1f, 20f, 1.2f);
        // After this, Unity's null comparison on cached references, such as the one in
        // ActiveShild, treats the player as missing.
        Destroy(gameObject);
    }

    public void TakeDamage(int damage)
    {
        hurt.Play();
        // The int damage is converted to float and subtracted directly from health.
        health -= damage;
        ScreenShake2D.instance.UpdateValorShakeCamera2D(0.2f, 0.2f, 0.3f, 3.5f, 1f, 20f, 0.8f);
        feedBackDamage.GetComponent<FeedbackDamage>().isSpawnFeedbackDamage = true;

        // isGameOver makes the death sequence run once. Later hits at zero or below only play the
        // sound, shake and feedback.
        if (health <= 0 && !GameController.instance.isGameOver)
        {
            GameController.instance.isGameOver = true;

            // The bar and life text are refreshed here because Morrer destroys the object before
            // another Update could refresh them.
            healthBar.fillAmount = (health / maxHealth);

            GameController.instance.life = health;
            GameController.instance.UpdateLifeText();

            GerenciaCena.instance.ShowGameOver();
            Morrer();
        }
    }

    //Funcionalidades de colisão do Player
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Barrera"))
        {
        }
        if (collision.gameObject.CompareTag("Cristal"))
        {
            GameController.instance.UpdateCristals(1);
            Destroy(collision.gameObject);
        }
    }

    //Gizmos
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(pivotFeedback.position, distanciaParaColetarCristal);
    }
}
