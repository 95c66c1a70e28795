// Stand-in for Unity's UI (UnityEngine.UI): what the scripts set, kept for `show` to read.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
    }

    /// <summary>A tap turns it on and tells the scene's listener.</summary>
    public class Toggle : MonoBehaviour
    {
        public bool isOn;
        public System.Action<bool> onValueChanged;

        public void OnPointerClick()
        {
            isOn = true;
            if (onValueChanged != null) onValueChanged(true);
        }
    }
}
