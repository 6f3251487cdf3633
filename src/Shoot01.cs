using UnityEngine;

public class Shoot01 : MonoBehaviour
{
    public int shootDamage;
    public float tempoDeVida;
    public float curTempoDeVida;
    public int speed;

    public Transform feedbackShoot;
    public Transform pivotFeedbackShoot;

    private int side = 1;

    [SerializeField] private bool isAddForce = true;
    [SerializeField] private bool isDestroyOnCollision = true;

    private void Start()
    {
        if (isAddForce)
        {
            GetComponent<Rigidbody2D>().AddForce(transform.up * speed);
        }
    }

    private void Update()
    {
        //Controlador de tempo de vida
        tempoDeVida -= curTempoDeVida * Time.deltaTime;

        if (tempoDeVida <= 0f)
        {
            Morrer();
        }
    }

    private void Morrer()
    {
        var feedback = Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
        feedback.right = (Vector2.right) * side;
        Destroy(gameObject);
    }

    //Colisão do Projétil
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //Colisão com meteoro
        if (collision.gameObject.CompareTag("Enemy"))
        {
            collision.gameObject.GetComponent<Meteoro>().TakeDamage(shootDamage);

            //Captura o valor enviado por um script
            if (isDestroyOnCollision)
            {
                Morrer();
            }
            else
            {
                Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
            }
        }
        //Fim da colisão com meteoro

        //Colisão com Inimigo01
        if (collision.gameObject.CompareTag("Enemy01"))
        {
            collision.gameObject.GetComponent<Enemy01>().TakeDamage(shootDamage);

            //Captura o valor enviado por um script
            if (isDestroyOnCollision)
            {
                Morrer();
            }
            else
            {
                Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
            }
        }
        //Fim da colisão com Inimigo01

        //Colisão com EnemyPat
        if (collision.gameObject.CompareTag("EnemyPat"))
        {
            collision.gameObject.GetComponent<EnemyPat>().TakeDamage(shootDamage);

            //Captura o valor enviado por um script
            if (isDestroyOnCollision)
            {
                Morrer();
            }
            else
            {
                Instantiate(feedbackShoot, pivotFeedbackShoot.position, transform.rotation);
            }
        }
        //Fim da colisão com EnemyPat
    }
}
