/*
 * Stand-in for Unity's UI module (not Unity's code): a text and an image hold what they show.
 */
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}
