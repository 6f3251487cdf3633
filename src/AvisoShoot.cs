/*
 * Destroys its own object lifeTime seconds after Start, and through CreateShootAviso spawns the
 * shoot prefab at the pivot's position and rotation.
 */
using UnityEngine;

public class AvisoShoot : MonoBehaviour
{
    [SerializeField]
    private Transform shoot;
    [SerializeField]
    private Transform pivotShoot;
    [SerializeField]
    private float lifeTime;

    void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    public void CreateShootAviso()
    {
        Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
    }
}
