/*
 * Writes the mobile flag to PlayerPrefs under "IsMobile" when isMobOnOff is set, then, if
 * isCanvasGameMobOnOff is set, shows or hides canvasGameMob from the stored value; the enemy death
 * code reads the same key.
 */
using UnityEngine;

public class ControllerIsMobile : MonoBehaviour
{
    [SerializeField] GameObject canvasGameMob;
    [SerializeField] bool isMobOnOff, isMobile, isCanvasGameMobOnOff;


    void Awake() //Ativa PlayerPrefs do PlayerMOb 
    {
        if (isMobOnOff) 
        {
            if (isMobile)
            {
                PlayerPrefs.SetInt("IsMobile", 1);
                PlayerPrefs.Save();
            }
            else 
            {
                PlayerPrefs.SetInt("IsMobile", 0);
                PlayerPrefs.Save();
            }  
        }

        if (isCanvasGameMobOnOff) //Ativa PlayerPrefs do CanvasGameMob 
        {
            // This read follows the write above, so a flag set in this same Awake takes effect at
            // once; if the key was never written, GetInt returns 0 and the canvas is hidden.
            if (PlayerPrefs.GetInt("IsMobile") == 1) 
            {
                canvasGameMob.SetActive(true);
            }
            else 
            {
                canvasGameMob.SetActive(false);
            }
            
        }
    }
}
