/*
 * Fires two independent, timed projectile streams from the object it is attached to. Each frame,
 * Update advances whichever streams are enabled. Each stream keeps its own countdown, interval,
 * prefab and spawn pivot, and no state is shared between them. When a countdown reaches zero, it
 * is reset to the stream's interval and one prefab copy is spawned at that pivot's position and
 * rotation.
 */
using UnityEngine;

public class AutoShootEnemy : MonoBehaviour
{
    //Shoot01
    [Header("Shoot01")]
    [SerializeField]
    private bool isShoot01 = true;
    [SerializeField]
    private GameObject shoot01;
    [SerializeField]
    private float timeShoot01;
    [SerializeField]
    private float curTimeShoot01;
    [SerializeField]
    private Transform pivotShoot01;

    
    //Shoot02
    [Header("Shoot02")]
    [SerializeField]
    private bool isShoot02 = true;
    [SerializeField]
    private GameObject shoot02;
    [SerializeField]
    private float timeShoot02;
    [SerializeField]
    private float curTimeShoot02;
    [SerializeField]
    private Transform pivotShoot02;

    void Start()
    {
        
    }

    void Update()
    {
        if (isShoot01) { Shooting01(); }
        if (isShoot02) { Shooting02(); }
    }

    private void Shooting01()
    {
        // With timeShoot01 = 1.5, the countdown drops by the frame time until it reaches zero or
        // below, reloads to 1.5 and fires, giving about one shot every 1.5 seconds.
        curTimeShoot01 -= 1 * Time.deltaTime;
        if (curTimeShoot01 <= 0) { curTimeShoot01 = timeShoot01; Instantiate(shoot01, pivotShoot01.position, pivotShoot01.rotation); }
    }
    private void Shooting02()
    {
        curTimeShoot02 -= 1 * Time.deltaTime;
        if (curTimeShoot02 <= 0)
        {
            curTimeShoot02 = timeShoot02;
            Instantiate(shoot02, pivotShoot02.position, pivotShoot02.rotation);
        }
    }

}
