/*
 * Counts a serialized delay down each frame by elapsed time and, once it reaches zero, asks the
 * scene manager singleton to load the configured next scene.
 */
using UnityEngine;

public class TimeToLoadScene : MonoBehaviour
{
    [SerializeField]
    private float timeToLoadScene;
    [SerializeField]
    private string nameProxScene;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       timeToLoadScene -= 1  * Time.deltaTime;
        if(timeToLoadScene <= 0)
        {
            GerenciaCena.instance.MudaCena(nameProxScene);
        }
    }
}
