/*
 * Gives the body one push along its right axis at spawn; a negative speedH pushes it left.
 */
using UnityEngine;

public class EnemySpeedHori : MonoBehaviour
{

    [SerializeField] float speedH;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.right * speedH);
    }

    void Update()
    {
        
    }
}
