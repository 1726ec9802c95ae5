// Stand-in for the Unity engine: the UI components that the scripts fill.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
