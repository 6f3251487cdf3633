/*
 * Holds only a private Morrer method that destroys the object. Start and Update are empty.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    private void Morrer()
    {
        Destroy(gameObject);
    }
}
