/*
 * Destroys its own object lifeTime seconds after it starts.
 */
using UnityEngine;

public class FeedBackShoot : MonoBehaviour
{
    public float lifeTime;

    private void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    private void Update()
    {

    }
}
