/*
 * Moves straight toward the object tagged Player at speed units per second, and stops once it is
 * within stopingDistance.
 */
using UnityEngine;

public class EnemyFollow : MonoBehaviour
{

    public float speed, stopingDistance;

    Transform target;
    void Start()
    {
        //Simula cmo se estivesse target = player
        if (GameObject.FindGameObjectWithTag("Player") != null) {

            // The target is looked up only once, at Start; if no player exists at that moment,
            // this enemy never moves.
            target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        }
    }

    void Update()
    {
        //Segue o player
        if (target != null && Vector2.Distance(transform.position,target.position) > stopingDistance) {
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}
