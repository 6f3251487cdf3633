/*
 * Keeps the sound-effects on/off setting in PlayerPrefs and toggles it with SoundEffectsOnOff. A
 * text shows X when effects are on and a blank when they are off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundEffectsController : MonoBehaviour
{
    [SerializeField]
    private Text txt;
    [SerializeField]
    private bool soundEffects = true;
    [SerializeField]
    private AudioSource clickButton;
    // Start is called before the first frame update
    void Start()
    {
        // isSoundEffects marks whether the setting has been initialised. On the first run it turns
        // effects on, but the values are only written to disk at the next Save call.
        if(PlayerPrefs.GetInt("isSoundEffects") == 0)
        {
            soundEffects = true;
            PlayerPrefs.SetInt("SoundEffectsOnOff", 1);
            PlayerPrefs.SetInt("isSoundEffects", 1);
        }
        else if(PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            soundEffects = false;
        }
        else if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            soundEffects = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            txt.text = " ";
        }
        else if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            txt.text = "X";
        }
    }

    public void SoundEffectsOnOff()
    {
        if (soundEffects)
        {
            // The click plays before the setting changes. The mute state of audio sources is
            // driven separately by SoundEffectsOnOff components that read the same key.
            clickButton.Play();
            PlayerPrefs.SetInt("SoundEffectsOnOff", 0);
            PlayerPrefs.Save();
            soundEffects = false;
        }
        else if (!soundEffects)
        {
            clickButton.Play();
            PlayerPrefs.SetInt("SoundEffectsOnOff", 1);
            PlayerPrefs.Save();
            soundEffects = true;
        }
    }
}
