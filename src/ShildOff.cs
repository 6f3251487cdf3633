/*
 * Caches the object named Shild at start and deactivates it whenever ShildIsOff is called; Find
 * only sees active objects, so Shild must be active when Start runs.
 */
using UnityEngine;

public class ShildOff : MonoBehaviour
{
    [SerializeField] private Animator anim;

    private GameObject shild;

    private void Start()
    {
        //Localiza o escudo
        shild = GameObject.Find("Shild");
    }

    public void ShildIsOff()
    {
        //Desativa o escudo
        shild.SetActive(false);
    }
}
