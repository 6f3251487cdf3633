/*
 * Fires the shoot prefab on a counted cycle. Every timer seconds, curTimeShoot drops by one and
 * wraps back to timeShoot once it reaches zero. A shot fires whenever the count equals
 * timerShoot1, timerShoot2 or timerShoot3.
 */
using UnityEngine;

public class AjuAttack02 : MonoBehaviour
{
    [Header("Shooter")]
    [SerializeField]
    private Transform shoot;
    [SerializeField]
    private Transform pivotShoot;
    [SerializeField]
    private int timeShoot;
    [SerializeField]
    private int curTimeShoot;
    [SerializeField]
    private int timerShoot1;
    [SerializeField]
    private int timerShoot2;
    [SerializeField]
    private int timerShoot3;

    [Header("Timer")]
    [SerializeField]
    private float timer;
    [SerializeField]
    private float curTimer;

    int speedTime;

    void Start()
    {
        
    }

    
    void Update()
    {
        Shooting();
    }
    void Shooting()
    {
        curTimer -= 1f * Time.deltaTime;
        if(curTimer <= 0)
        {
            curTimeShoot--;
            curTimer = timer;
        }
        if(curTimeShoot <= 0)
        {
            curTimeShoot = timeShoot;
        }
        // Each shot also decrements the count at once, so a value fires for only one frame.
        // Example: timeShoot 5, timerShoot1 4 and timerShoot2 3 fire at 4, then the count drops to
        // 3, which fires again on the next frame.
        if(curTimeShoot == timerShoot1)
        {
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
            curTimeShoot--;
        }
        else
        {
            if (curTimeShoot == timerShoot2)
            {
                Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
                curTimeShoot--;
            }
            else
            {
                if (curTimeShoot == timerShoot3)
                {
                    Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
                    curTimeShoot--;
                }
            }
        }
    } 
}
