/*
 * On Start, replaces the inspector value of pivotSpawn with a scene object found by name. It uses
 * pivotAjuVert when vertHori is false and pivotAju when it is true, then spawns ajuBoss01 there
 * with the prefab's own rotation.
 */
using UnityEngine;

public class SpawnAjuBoss : MonoBehaviour
{
    [SerializeField]
    private bool vertHori = false;
    [SerializeField]
    private GameObject ajuBoss01;
    [SerializeField]
    private Transform pivotSpawn;
    // Start is called before the first frame update
    void Start()
    {
        if (vertHori == false)
        {
           // GameObject.Find returns null when no active object has this name, so the GetComponent
           // call would then throw.
           pivotSpawn = GameObject.Find("pivotAjuVert").GetComponent<Transform>();
        }
        else
        {
            pivotSpawn = GameObject.Find("pivotAju").GetComponent<Transform>();
        }
        Instantiate(ajuBoss01, pivotSpawn.position, ajuBoss01.transform.rotation);
    }
}
