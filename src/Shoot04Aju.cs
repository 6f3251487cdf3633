/*
 * Spawns four shoot copies as soon as it starts, one at each pivot's position and rotation. It
 * then schedules its own GameObject for destruction after lifeTime seconds, while Update does
 * nothing.
 */
using UnityEngine;

public class Shoot04Aju : MonoBehaviour
{
    [SerializeField]
    private float lifeTime;
    [SerializeField]
    private Transform shoot;
   
    [SerializeField]
    private Transform pivot01;
    [SerializeField]
    private Transform pivot02;
    [SerializeField]
    private Transform pivot03;
    [SerializeField]
    private Transform pivot04;
    void Start()
    {
        Instantiate(shoot, pivot01.position, pivot01.rotation);   
        Instantiate(shoot, pivot02.position, pivot02.rotation);   
        Instantiate(shoot, pivot03.position, pivot03.rotation);
        Instantiate(shoot, pivot04.position, pivot04.rotation);

        // The spawned shots are separate objects, so they keep existing after this spawner is
        // destroyed.
        Destroy(gameObject, lifeTime);
    }

    
    void Update()
    {
        
    }
}
