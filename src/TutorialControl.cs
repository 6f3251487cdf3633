/*
 * Switches tutorial buttons from two PlayerPrefs values: which tutorial is current, stored as a
 * string, and whether the infinity mode tutorial has been shown, stored as an int. The public
 * methods write these values and are the only way this class changes them.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour
{
    public static TutorialControl instance;
    [SerializeField]
    private bool isButtonsOkay;
    [SerializeField]
    private GameObject[] buttonsOkay;
    [SerializeField]
    private bool isInfinityMode;
    [SerializeField]
    private GameObject[] buttonsInfinityMode;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (isButtonsOkay)
        {
            // Element 0 belongs to the infinity mode tutorial and element 1 to the first level. An
            // unset or unknown string changes neither.
            if (PlayerPrefs.GetString("TutorialAtual") == "InfinityMode")
            {
                buttonsOkay[0].gameObject.SetActive(true);
                buttonsOkay[1].gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetString("TutorialAtual") == "Fase1")
            {
                buttonsOkay[0].gameObject.SetActive(false);
                buttonsOkay[1].gameObject.SetActive(true);
            }
        }

        if (isInfinityMode)
        {
            // Before the tutorial is marked as shown, the first infinity button is active;
            // afterwards the second one is.
            if(PlayerPrefs.GetInt("IsShowTutorialInfinityMode") == 0)
            {
                buttonsInfinityMode[0].gameObject.SetActive(true);
                buttonsInfinityMode[1].gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("IsShowTutorialInfinityMode") == 1)
            {
                buttonsInfinityMode[0].gameObject.SetActive(false);
                buttonsInfinityMode[1].gameObject.SetActive(true);
            }
        }
    }

    public void UpdateIsShowTutorialIM()
    {
        PlayerPrefs.SetInt("IsShowTutorialInfinityMode", 1);
        PlayerPrefs.Save();
    }

    public void UpdateTutorialAtual(string tutorialAtual)
    {
        // Only the two known names are stored, and any other argument is ignored.
        if(tutorialAtual == "InfinityMode")
        {
            PlayerPrefs.SetString("TutorialAtual", "InfinityMode");
            PlayerPrefs.Save();
        }
        else if (tutorialAtual == "Fase1")
        {
            PlayerPrefs.SetString("TutorialAtual", "Fase1");
            PlayerPrefs.Save();
        }
    }
}
