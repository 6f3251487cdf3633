/*
 * Mutes or unmutes this object's AudioSource, and up to two optional extra sources, from the
 * stored SoundEffectsOnOff value. It applies the value in Awake and again every frame, so a change
 * made in the settings menu takes effect at once.
 */
using UnityEngine;

public class SoundEffectsOnOff : MonoBehaviour
{
    [SerializeField]
    private AudioSource soundEffect;
    [SerializeField]
    private bool isSoundEffect2;
    [SerializeField]
    private AudioSource soundEffect2;
    [SerializeField]
    private bool isSoundEffect3;
    [SerializeField]
    private AudioSource soundEffect3;
    // Start is called before the first frame update
    void Start()
    {
        // The AudioSource is fetched in both Awake and Start, so the serialized reference is
        // always replaced by the component on this object.
        soundEffect = GetComponent<AudioSource>();
    }

    private void Awake()
    {
        soundEffect = GetComponent<AudioSource>();

        // Only 0 mutes and only 1 unmutes. Any other stored value leaves the mute state as it was.
        if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            soundEffect.mute = true;
        }
        else if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            soundEffect.mute = false;
        }

        // The extra sources are touched only when their flags are set, so their fields can stay
        // empty otherwise.
        if (isSoundEffect2)
        {
            UpdateSoundEffect2();
        }
        if (isSoundEffect3)
        {
            UpdateSoundEffect3();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            soundEffect.mute = true;
        }
        else if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            soundEffect.mute = false;
        }


        if (isSoundEffect2)
        {
            UpdateSoundEffect2();
        }
        if (isSoundEffect3)
        {
            UpdateSoundEffect3();
        }
    }

    private void UpdateSoundEffect2()
    {
        if(PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            soundEffect2.mute = true;
        }
        else if(PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            soundEffect2.mute = false;
        }
    }

    private void UpdateSoundEffect3()
    {
        if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 0)
        {
            soundEffect3.mute = true;
        }
        else if (PlayerPrefs.GetInt("SoundEffectsOnOff") == 1)
        {
            soundEffect3.mute = false;
        }
    }
}
