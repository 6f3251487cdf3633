/*
 * Shows and hides a confirmation panel for erasing progress. Confirming resets achievements first
 * and then deletes every PlayerPrefs key, which also clears the language, sound and tutorial
 * settings stored there.
 */
using UnityEngine;

public class ResetProgress : MonoBehaviour
{
    public static ResetProgress instance;
    [SerializeField]
    private GameObject panelDelete;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    public void ShowResetPanel()
    {
        panelDelete.gameObject.SetActive(true);
    }

    public void NoResetButton()
    {
        panelDelete.gameObject.SetActive(false);
    }

    public void YesResetButton()
    {
        Achievement.instance.ResetAchievement();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        panelDelete.gameObject.SetActive(false);
    }
    
}
