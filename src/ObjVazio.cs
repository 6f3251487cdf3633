/*
 * Destroys its object lifeTime seconds after Start. Update is empty.
 */
using UnityEngine;

public class ObjVazio : MonoBehaviour
{
    [SerializeField]
    private float lifeTime;
    
    void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        
    }
}
