/*
 * When it spawns, sets isRecuar on both laser barrier clones, which it finds by their exact names;
 * both must exist at that moment.
 */
using UnityEngine;

public class ExitLaserBarrera : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("LaserBarreraL(Clone)").GetComponent<LaserBarreraEnemy>().isRecuar = true;
        GameObject.Find("LaserBarreraR(Clone)").GetComponent<LaserBarreraEnemy>().isRecuar = true;
    }

    void Update()
    {
        
    }
}
