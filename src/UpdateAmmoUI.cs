/*
 * Each frame mirrors the game controller's current ammo and current maximum ammo onto two optional
 * arrays of UI objects, and shows exactly one element per array.
 */
using UnityEngine;

public class UpdateAmmoUI : MonoBehaviour
{
    GameObject playerAtual;
    [SerializeField]
    private bool isAmmoEmptySlot;
    [SerializeField]
    private GameObject[] ammoEmptySlot;
    [SerializeField]
    private bool isAmmoSlot;
    [SerializeField]
    private GameObject[] ammoSlot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isAmmoEmptySlot)
        {
            for(int i = 0; i < ammoEmptySlot.Length; i++)
            {
                // Only the slot whose index equals the value stays active. For example, with
                // maxAmmoAtual 3 and five slots, slot 3 shows and slots 0, 1, 2 and 4 hide. A
                // value outside the array hides them all.
                if(i == GameController.instance.maxAmmoAtual)
                {
                    ammoEmptySlot[i].SetActive(true);
                }
                else
                {
                    ammoEmptySlot[i].SetActive(false);
                }
            }
        }

        if (isAmmoSlot)
        {
            for (int i = 0; i < ammoSlot.Length; i++)
            {
                if (i == GameController.instance.ammoAtual)
                {
                    ammoSlot[i].SetActive(true);
                }
                else
                {
                    ammoSlot[i].SetActive(false);
                }
            }
        }
    }
}
