// Stand-in for the Unity engine's UI: a slider's value and a text's caption.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
