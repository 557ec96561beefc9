// Stand-in for Unity (UnityEngine.UI): not Unity. The UI components hold their state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
    }

    public class ScrollRect : Behaviour
    {
    }
}
