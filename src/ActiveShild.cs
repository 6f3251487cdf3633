/*
 * On start, finds the object tagged Player and, if isShoot is set, spawns one shoot at
 * pivotShoot's pose. After that, every frame while the player exists, it sets that player's
 * ShildPlayer.shildOn flag.
 */
using UnityEngine;

public class ActiveShild : MonoBehaviour
{
    private GameObject player;
    [SerializeField] private bool isShoot;
    [SerializeField] private Transform shoot;
    [SerializeField] private Transform pivotShoot;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (isShoot)
        {
            Instantiate(shoot, pivotShoot.position, pivotShoot.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Ativar escudo caso exista player
        if (player != null)
        {
            // ShildPlayer clears shildOn after acting on it, so setting it every frame reactivates
            // the shield object on each frame.
            player.GetComponent<ShildPlayer>().shildOn = true;
        }
    }
}
