// Stand-in for Unity's UI (UnityEngine.UI): the widgets keep their values and draw nothing.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}
