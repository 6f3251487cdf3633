/*
 * Every frame, locks or unlocks the level buttons from the saved "faseAtual" progress value.
 * Unlocked buttons show their text and accept clicks, and locked buttons show their image instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class FasesController : MonoBehaviour
{
    [SerializeField]
    private Button[] faseButton;
    [SerializeField]
    private Text[] textButton;
    [SerializeField]
    private Image[] imageButton;

    private void Start()
    {
    }

    void Update()
    {
        // All three arrays are indexed together, so textButton and imageButton need at least as
        // many entries as faseButton. With faseAtual = 2, buttons 0, 1 and 2 unlock and the rest
        // stay locked.
        for (int i = 0; i < faseButton.Length; i++)
        {
            if (PlayerPrefs.GetInt("faseAtual") >= i)
            {
                imageButton[i].gameObject.SetActive(false);
                textButton[i].gameObject.SetActive(true);
                faseButton[i].interactable = true;
            }
            else
            {
                imageButton[i].gameObject.SetActive(true);
                textButton[i].gameObject.SetActive(false);
                faseButton[i].interactable = false;
            }
        }
    }

    
}
