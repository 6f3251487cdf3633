/*
 * Stores the chosen language index in PlayerPrefs. Each frame it gives the button whose array
 * index matches that value the first colour, and every other button the second.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguage : MonoBehaviour
{
    public static SelectLanguage instance;
    [SerializeField]
    private Color[] color;
    [SerializeField]
    private Button[] buttonLanguage;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < buttonLanguage.Length; i++)
        {
            // Button order must match the language indices in the text arrays; index 1 is the one
            // stored for a Portuguese system.
            if (PlayerPrefs.GetInt("LanguageAtual") == i)
            {
                buttonLanguage[i].image.color = color[0];
            }
            else
            {
                buttonLanguage[i].image.color = color[1];
            }
        }
    }

    public void SelectLanguages(int languageAtual)
    {
        PlayerPrefs.SetInt("LanguageAtual", languageAtual);
        PlayerPrefs.Save();
    }
}
