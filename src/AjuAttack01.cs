/*
 * Spawns copies of the shoot prefab from pivotShoot on a countdown of timeShoot seconds. It has up
 * to three modes chosen by inspector flags: the pivot's current pose, a random z angle, or a
 * random x offset from this object. All modes share curTimeShoot. With several flags on, each
 * subtracts the frame time, so the countdown runs that many times faster.
 */
using UnityEngine;

public class AjuAttack01 : MonoBehaviour
{
    [Header("NormalShoot")]
    [SerializeField]
    private bool isNormalShoot = true;
    [Header("Shooter")]
    [SerializeField]
    private Transform shoot;
    [SerializeField]
    private Transform pivotShoot;
    [SerializeField]
    private float timeShoot;
    [SerializeField]
    private float curTimeShoot;

    [Header("AngleShoot")]
    [SerializeField]
    private bool isAngleShoot;
    [SerializeField]
    private float minAngle;
    [SerializeField]
    private float maxAngle;

    [Header("PositionShoot")]
    [SerializeField]
    private bool isPositionShoot;
    [SerializeField]
    private float minPosition;
    [SerializeField]
    private float maxPosition;
    private Transform pivotTransform;

    void Start()
    {
        
    }
    void Update()
    {
        if (isNormalShoot == true)
        {
            NormalShooting();
        }
        if (isAngleShoot == true)
        {
            AngleShooting();
        }
        if (isPositionShoot == true)
        {
            pivotTransform = GetComponent<Transform>();
            PositionShooting();
        }
    }
    void NormalShooting()
    {
        curTimeShoot -= 1f * Time.deltaTime;
        if (curTimeShoot <= 0)
        {
            curTimeShoot = timeShoot;
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
        }
    }
    void AngleShooting()
    {
        curTimeShoot -= 1f * Time.deltaTime;
        if (curTimeShoot <= 0)
        {
            curTimeShoot = timeShoot;
            // Float Random.Range includes both ends, so minAngle -30 and maxAngle 30 aim anywhere
            // in that arc. The rotation is then set back to zero, so normal mode always fires with
            // an unrotated pivot.
            pivotShoot.eulerAngles = new Vector3(0, 0, Random.Range(minAngle, maxAngle));
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
            pivotShoot.eulerAngles = new Vector3(0, 0, 0);
        }
    }
    void PositionShooting()
    {
        curTimeShoot -= 1f * Time.deltaTime;
        if (curTimeShoot <= 0)
        {
            curTimeShoot = timeShoot;
            // The pivot is moved back onto this object first, so offsets do not pile up across
            // shots. Example: at x 2 with a range of -1 to 1, shots appear between x 1 and 3.
            pivotShoot.position = pivotTransform.position;
            pivotShoot.position = new Vector3(pivotShoot.position.x + Random.Range(minPosition, maxPosition), pivotShoot.position.y, pivotShoot.position.z);
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
        }
    }
}
