/*
 * Sets a Text's content and font size from arrays indexed by the stored language, and refreshes
 * them every frame so a language change applies at once. On the first run, tracked by the
 * FirstLanguage key, it stores index 1 if the system language is Portuguese and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectTxtLanguage : MonoBehaviour
{
    [SerializeField]
    private Text txt;
    [TextArea(3, 10)]
    [SerializeField]
    private string[] textLanguages;
    [SerializeField]
    private int[] sizeTextLanguages;
    [SerializeField]
    private bool isGetTxt = true;

    public static SystemLanguage gameLanguage
    {
        get;
        set;
    }

    private bool isFirstLanguage = true;
    // Start is called before the first frame update
    void Start()
    {
        if (isGetTxt)
        {
            txt = GetComponent<Text>();
        }

        // Any stored value other than 0 or 1 keeps the default of true, so the first-run block
        // runs again.
        if (PlayerPrefs.GetInt("FirstLanguage") == 0)
        {
            isFirstLanguage = true;
        }
        else if (PlayerPrefs.GetInt("FirstLanguage") == 1)
        {
            isFirstLanguage = false;
        }

        if (isFirstLanguage)
        {
            // Awake has already copied the system language into this property, so this branch
            // tests the device language.
            if (gameLanguage == SystemLanguage.Portuguese)
            {
                gameLanguage = Application.systemLanguage;
                PlayerPrefs.SetInt("LanguageAtual", 1);
                PlayerPrefs.SetInt("FirstLanguage", 1);
                PlayerPrefs.Save();
            }
            else
            {
                gameLanguage = Application.systemLanguage;
                PlayerPrefs.SetInt("LanguageAtual", 0);
                PlayerPrefs.SetInt("FirstLanguage", 1);
                PlayerPrefs.Save();
            }
        }
    }

    private void Awake()
    {
        if (isGetTxt)
        {
            txt = GetComponent<Text>();
        }

        // Both arrays need an entry for every stored index, or the indexing throws.
        txt.text = textLanguages[PlayerPrefs.GetInt("LanguageAtual")];
        txt.fontSize = sizeTextLanguages[PlayerPrefs.GetInt("LanguageAtual")];

        gameLanguage = Application.systemLanguage;
    }

    // Update is called once per frame
    void Update()
    {
        txt.text = textLanguages[PlayerPrefs.GetInt("LanguageAtual")];
        txt.fontSize = sizeTextLanguages[PlayerPrefs.GetInt("LanguageAtual")];
    }
}
