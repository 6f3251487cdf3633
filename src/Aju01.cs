/*
 * Moves a helper body in two phases. Start pushes it along its local up axis with speedIntro and
 * picks a random side. Update counts timeIntro down in seconds, and once it reaches zero the body
 * patrols horizontally at speedRig, with its velocity set again every frame. Touching a trigger
 * tagged Barrera reverses the direction.
 */
using UnityEngine;

public class Aju01 : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rigAju;
    [SerializeField]
    private float speedRig;
    bool isRight = true;
    bool isIntro = true;
    int direction = 0;
    [SerializeField]
    private float timeIntro;
    [SerializeField]
    private float speedIntro;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.up * speedIntro);
        // The integer upper bound is exclusive, so this yields only 1 or 2, which gives right or
        // left with even odds.
        direction = Random.Range(1, 3);
        if (direction == 1)
        {
            isRight = true;
        }
        else
        {
            if (direction == 2)
            {
                isRight = false;
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isIntro == true)
        {
            // Example: timeIntro 1.5 ends the intro after about 1.5 seconds. After that isIntro is
            // false, so the value stops falling and stays at or below zero, and patrolling runs
            // every frame.
            timeIntro -= 1f * Time.deltaTime;
        }
        if (timeIntro <= 0)
        {
            isIntro = false;
            Patrulhar();
        }
    }
    void Patrulhar()
    {
        if (isIntro == false)
        {
            if (isRight == true)
            {
                rigAju.velocity = new Vector2(1 * speedRig, 0);
            }
            else
            {
                if (isRight == false)
                {
                    rigAju.velocity = new Vector2(-1 * speedRig, 0);
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Barrera") == true)
        {
            if (isRight == true)
            {
                isRight = false;
            }
            else
            {
                if (isRight == false)
                {
                    isRight = true;
                }
            }
        }
    }
}
