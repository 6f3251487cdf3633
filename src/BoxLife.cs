/*
 * Handles a health crate with the same fall, expiry and shoot-to-explode flow as the other boxes.
 * On Player contact it rolls 1 to 100 and always adds one health. On rolls 1 to 10 it also raises
 * maxHealth by one.
 */
using UnityEngine;

public class BoxLife : MonoBehaviour
{
    public Transform explosion;
    public Transform pivotExplosion;
    public Transform colected;
    public int health;
    public float speed;
    public float lifeTime;
    public float speedLifeTime;
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);
    }

    // Update is called once per frame
    void Update()
    {
        LifeTime();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Instantiate(colected, pivotExplosion.position, pivotExplosion.rotation);
            int randonDrop = Random.Range(1, 101);
            // This covers about one pickup in ten: maxHealth rises with health, so health 3 of max
            // 5 becomes 4 of 6. Rolls 11 to 100 add health only.
            if (randonDrop > 0 && randonDrop < 11)
            {
                collision.gameObject.GetComponent<Player>().maxHealth++;
                collision.gameObject.GetComponent<Player>().health += 1;
            }
            else
            {
                if (randonDrop > 10 && randonDrop < 101)
                {
                    collision.gameObject.GetComponent<Player>().health += 1;

                }
            }
            Morrer();
        }
    }
    void LifeTime()
    {
        lifeTime -= speedLifeTime * Time.deltaTime;
        if (lifeTime <= 0)
        {
            Destroy(this.gameObject);
        }
    }
    public void TakeDamage(int damage)
    {
        // Shooting the crate destroys it through Morrer with only the explosion, and no health is
        // given.
        health -= damage;

        if (health <= 0)
        {
            Morrer();
        }
    }
    void Morrer()
    {
        Instantiate(explosion, pivotExplosion.position, pivotExplosion.rotation);
        Destroy(this.gameObject);
    }
}
