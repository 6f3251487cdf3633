/*
 * When its trigger touches an Enemy, Enemy01 or EnemyPat, spawns three shootSpawn objects from
 * pivotShoot, each at a random z rotation. It neither damages the enemy nor destroys itself, so
 * every new contact produces another burst of three.
 */
using UnityEngine;

public class ShootAlien : MonoBehaviour
{
    [SerializeField] private GameObject shootSpawn;
    [SerializeField] private Transform pivotShoot;

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //Quando colidi cria vários shoots em forma circular para destruir os perigos do meio do espaço
        if (collision.gameObject.CompareTag("Enemy"))
        {
            //Cria Shoot explosivo
            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            // The pivot is re-rotated before each Instantiate, so each copy gets its own heading.
            // The float Random.Range includes both ends, so the 0–361 range overlaps 0–1 degrees,
            // and the pivot keeps the last angle afterward.
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);
        }

        //Cria Shoot explosivo
        if (collision.gameObject.CompareTag("Enemy01"))
        {
            // Same burst of three random headings for Enemy01 contacts.
            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);
        }

        //Cria Shoot explosivo
        if (collision.gameObject.CompareTag("EnemyPat"))
        {
            // Same burst of three random headings for EnemyPat contacts.
            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);

            pivotShoot.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 361f));
            Instantiate(shootSpawn, pivotShoot.position, pivotShoot.rotation);
        }
    }
}
