/*
 * Pushes the body along its down direction once at spawn. It then destroys the object when
 * lifeTime, reduced by speedLifeTime per second, reaches zero. For example, 20 at speed 4 lasts 5
 * seconds.
 */
using UnityEngine;

public class Planetas : MonoBehaviour
{
    public float speed;

    public float lifeTime;
    public float speedLifeTime;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(-transform.up * speed);  //Movimenta no spawn
    }

    void Update()
    {
        LifeTime();
    }
    private void LifeTime()
    {
        lifeTime -= speedLifeTime * Time.deltaTime;
        if (lifeTime <= 0)
        {
            Destroy(gameObject);
        }

    }
}
