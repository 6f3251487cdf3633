/*
 * After introUpDown seconds, pushes the body down and up in turn. The direction flips whenever
 * curTimeUpDown, which drains at speedUpDown per second, reaches zero.
 */
using UnityEngine;

public class EnemyUpDown : MonoBehaviour
{
    [SerializeField] bool isUpDown;
    [SerializeField] float timeUpDown, curTimeUpDown, speedUpDown, introUpDown;
    Rigidbody2D rigEnemy;
    [SerializeField] float speedRig;


    void Start()
    {
        rigEnemy = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // This runs in FixedUpdate, where Time.deltaTime returns the fixed step, so the countdowns
        // track real seconds.
        introUpDown -= 1 * Time.deltaTime;
        if (introUpDown <= 0) {
            UpDown();
        }
    }

    void UpDown() {
        curTimeUpDown -= speedUpDown * Time.deltaTime;
        if (curTimeUpDown <= 0) {
            if (isUpDown) { isUpDown = false;} else if (!isUpDown) { isUpDown = true;}
            curTimeUpDown = timeUpDown;
        }
        
        if (isUpDown) {

            // Vertical velocity is zeroed every step before the force is added, so speed never
            // builds up across steps; horizontal motion is kept.
            rigEnemy.velocity = new Vector2(rigEnemy.velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(-transform.up * speedRig);

        } else if (!isUpDown) {

            rigEnemy.velocity = new Vector2(rigEnemy.velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(transform.up * speedRig);

        } 

    }
}
