/*
 * Handles a third weapon crate that falls and expires like the others but has no health, so only a
 * pickup explodes it. On Player contact it rolls 1 to 100. Rolls 1 to 20 set AjuPlayer.spawnAju03,
 * 21 to 90 give a tiroAtual from 201 to 213, and 91 to 100 turn on the shield.
 */
using UnityEngine;

public class BoxGun03 : MonoBehaviour
{
    public Transform explosion;
    public Transform pivotExplosion;
    public Transform colected;
    public float speed;
    public float lifeTime;
    public float speedLifeTime;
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
            // With tiroAtual equal to 1, the roll is forced to 50 and the weapon branch runs.
            if (collision.gameObject.GetComponent<AttackPlayer>().tiroAtual == 1)
            {
                randonDrop = 50;
            }
            if (randonDrop > 0 && randonDrop < 21)
            {
                // This searches the scene for every object tagged Aju on each pickup. If more than
                // 20 exist, the roll becomes 50, so a weapon is given instead of another spawn.
                if (GameObject.FindGameObjectsWithTag("Aju").Length > 20)
                {
                    randonDrop = 50;
                }
            }
            if (randonDrop > 0 && randonDrop < 21)
            {
                collision.gameObject.GetComponent<AjuPlayer>().spawnAju03 = true;
            }
            else
            {
                if (randonDrop > 20 && randonDrop < 91)
                {
                    // The integer upper bound is exclusive, giving 201 to 213. A match with the
                    // current weapon is rolled again, for up to five rolls.
                    int gunRandom = Random.Range(201, 214);
                    if (gunRandom == collision.gameObject.GetComponent<AttackPlayer>().tiroAtual)
                    {
                        gunRandom = Random.Range(201, 214);
                        if (gunRandom == collision.gameObject.GetComponent<AttackPlayer>().tiroAtual)
                        {
                            gunRandom = Random.Range(201, 214);
                            if (gunRandom == collision.gameObject.GetComponent<AttackPlayer>().tiroAtual)
                            {
                                gunRandom = Random.Range(201, 214);
                                if (gunRandom == collision.gameObject.GetComponent<AttackPlayer>().tiroAtual)
                                {
                                    gunRandom = Random.Range(201, 214);
                                }
                                else
                                {
                                    collision.gameObject.GetComponent<AttackPlayer>().tiroAtual = gunRandom;
                                }
                            }
                            else
                            {
                                collision.gameObject.GetComponent<AttackPlayer>().tiroAtual = gunRandom;
                            }
                        }
                        else
                        {
                            collision.gameObject.GetComponent<AttackPlayer>().tiroAtual = gunRandom;
                        }
                    }
                    else
                    {
                        collision.gameObject.GetComponent<AttackPlayer>().tiroAtual = gunRandom;
                    }
                    // This runs after every branch above, so tiroAtual ends as the last value
                    // rolled.
                    collision.gameObject.GetComponent<AttackPlayer>().tiroAtual = gunRandom;
                }
                else
                {
                    if (randonDrop > 90 && randonDrop < 101)
                    {
                        collision.gameObject.GetComponent<ShildPlayer>().shildOn = true;
                    }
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
    void Morrer()
    {
        Instantiate(explosion, pivotExplosion.position, pivotExplosion.rotation);
        Destroy(this.gameObject);
    }
}
