/*
 * Drives a fill-image health bar. The Health property clamps any assigned value to the range 0 to
 * healthMax. Holding the up or down arrow key changes health by 1 each frame, and the bar's fill
 * is then set to health divided by healthMax. For example, 7 out of 14 fills half the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthController : MonoBehaviour
{
    public Image healthBar;
    /// <summary>
    /// Writing this field directly skips the clamp. Only changes made through Health are kept
    /// inside 0 to healthMax.
    /// </summary>
    public float health = 2;
    public float healthMax = 14;

    public float Health
    {
        get
        {
            return health;
        }
        set
        {
            health = Mathf.Clamp(value, 0, healthMax);
        }
    }


    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Health += 1;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Health -= 1;
        }

        UpdateHealthBar();
    }

    void UpdateHealthBar()
    {
        healthBar.fillAmount = Health / healthMax;
    }
}
