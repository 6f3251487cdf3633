/*
 * Sets a slider to the saved music volume at start. The value is 0 when no volume has been saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderMusic : MonoBehaviour
{
    [SerializeField]
    private Slider sliderMusic;
    // Start is called before the first frame update
    void Start()
    {
        sliderMusic.value = PlayerPrefs.GetFloat("musicVolume");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
