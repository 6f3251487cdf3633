/*
 * Turns the shield object on when another script sets shildOn, as ActiveShild does, or, with
 * isAutoShild enabled, each time a countdown of timeAutoShild seconds runs out. This component
 * only activates the shield and never hides it.
 */
using UnityEngine;

public class ShildPlayer : MonoBehaviour
{
    public bool shildOn;
    [SerializeField] private GameObject shild;

    [SerializeField] private bool isAutoShild;
    [SerializeField] private float timeAutoShild;
    [SerializeField] private float curTimeAutoShild;

    private void Start()
    {
        
    }

    private void Update()
    {
        if (shildOn)
        {
            ActiveShild();
            // shildOn works as a one-frame request, so a caller must set it again to trigger
            // activation again.
            shildOn = false;
        }

        if (isAutoShild)
        {
            AutoShild();
        }
    }

    private void ActiveShild()
    {
        //Ativa o escudo
        shild.SetActive(true);
    }

    private void AutoShild()
    {
        //Ativa o escudo automaticamente após um certo tempo
        curTimeAutoShild -= 1f * Time.deltaTime;

        // curTimeAutoShild starts at its inspector value, so the first automatic activation uses
        // that value rather than timeAutoShild.
        if(curTimeAutoShild <= 0f)
        {
            curTimeAutoShild = timeAutoShild;
            ActiveShild();
        }
    }
}
