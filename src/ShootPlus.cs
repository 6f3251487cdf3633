/*
 * On its first Update, spawns valorShoots copies of shoot from pivot, then destroys itself. The
 * copies are either fanned out from initialAngle in steps of adicionalAngle or given random
 * whole-degree angles. Start also schedules destruction after lifeTime, which is the only thing
 * that removes it when valorShoots is 0 or less.
 */
using UnityEngine;

public class ShootPlus : MonoBehaviour
{
    [SerializeField] private float lifeTime;
    [SerializeField] private Transform shoot;
    [SerializeField] private Transform pivot;

    //checa a quantidade de shoots criados
    [SerializeField] private int valorShoots;

    [SerializeField] private float initialAngle;
    [SerializeField] private float adicionalAngle;

    [SerializeField] private bool isRandom;

    private void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    private void Update()
    {
        if (!isRandom)
        {
            // Destroy inside the loop is deferred to the end of the frame, so every iteration
            // still runs; for example, 3 shots from angle 0 in steps of 120 head at 0, 120 and 240
            // degrees.
            for (int i = 0; i < valorShoots; i++)
            {
                pivot.eulerAngles = new Vector3(0f, 0f, initialAngle);
                Instantiate(shoot, pivot.position, pivot.rotation);

                initialAngle += adicionalAngle;

                Destroy(gameObject);
            }
        }

        // This check can also pass in the same frame, because the earlier Destroy does not take
        // effect until the frame ends.
        if (isRandom)
        {
            for(int i = 0; i < valorShoots; i++)
            {
                //Randomizador de angulação
                pivot.eulerAngles = new Vector3(0f, 0f, Random.Range(0, 361));
                // The int Random.Range excludes its maximum, so the preceding angle is a whole
                // number from 0 to 360.
                Instantiate(shoot, pivot.position, pivot.rotation);

                Destroy(gameObject);
            }
        }
    }
}
