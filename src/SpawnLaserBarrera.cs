/*
 * On Start, moves itself to (0, 7.32). It then places the left and right pivots at their
 * configured X and Y and spawns one laser prefab at each. Nothing runs after that.
 */
using UnityEngine;

public class SpawnLaserBarrera : MonoBehaviour
{
    [SerializeField]
    private Transform pivotLaserL;
    [SerializeField]
    private GameObject laserL;
    [SerializeField]
    private float laserL_X;
    [SerializeField]
    private float laserL_Y;

    [SerializeField]
    private Transform pivotLaserR;
    [SerializeField]
    private GameObject laserR;
    [SerializeField]
    private float laserR_X;
    [SerializeField]
    private float laserR_Y;
    void Start()
    {
        transform.position = new Vector2(0, 7.32f);

        // Each pivot is moved before its Instantiate call, because the spawn uses the pivot's
        // current position.
        pivotLaserL.position = new Vector2(laserL_X, laserL_Y);
        Instantiate(laserL, pivotLaserL.position, pivotLaserL.rotation);
        pivotLaserR.position = new Vector2(laserR_X, laserR_Y);
        Instantiate(laserR, pivotLaserR.position, pivotLaserR.rotation);


    }

    void Update()
    {

    }
}
