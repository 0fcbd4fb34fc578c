// Stand-in for Unity's UI components (UnityEngine.UI): they hold the values the scripts set and
// read; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float value;
    }
}
