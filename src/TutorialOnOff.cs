/*
 * Each frame shows the desktop or the mobile tutorial object according to the stored IsMobile
 * value, where 0 means desktop and 1 means mobile. Other values leave both objects as they are.
 */
using UnityEngine;

public class TutorialOnOff : MonoBehaviour
{
    [SerializeField]
    private GameObject tutorialDeskTop;
    [SerializeField]
    private GameObject tutorialMob;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("IsMobile") == 0)
        {
            tutorialDeskTop.SetActive(true);
            tutorialMob.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("IsMobile") == 1)
        {
            tutorialDeskTop.SetActive(false);
            tutorialMob.SetActive(true);
        }
    }
}
