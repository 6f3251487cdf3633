// Stand-in for the Unity engine: the UI components the scripts use (no rendering).
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = new Color(0, 0, 0);
    }

    public class Image : MonoBehaviour
    {
        float fill = 1f;

        /// <summary>Kept between 0 and 1, as Unity does.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }

        public Color color = new Color(1, 1, 1);
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>The Image on the button's object.</summary>
        public Image image => GetComponent<Image>();
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
