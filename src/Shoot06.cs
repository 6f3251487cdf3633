/*
 * Spawns three projectiles at once, each at its own pivot's position and rotation, then destroys
 * itself after lifeTime seconds. The spawned shots are created without a parent, so they outlive
 * this object.
 */
using UnityEngine;

public class Shoot06 : MonoBehaviour
{
    public float lifeTime;

    //Referência dos tiros que criarão os pivots, assim gerando os duplicados
    public Transform shoot01;
    public Transform shoot02;
    public Transform shoot03;

    public Transform pivot01;
    public Transform pivot02;
    public Transform pivot03;

    private void Start()
    {
        Instantiate(shoot01, pivot01.position, pivot01.rotation);
        Instantiate(shoot02, pivot02.position, pivot02.rotation);
        Instantiate(shoot03, pivot03.position, pivot03.rotation);

        Destroy(gameObject, lifeTime);
    }

    private void Update()
    {

    }
}
