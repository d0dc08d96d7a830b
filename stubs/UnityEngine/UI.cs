// Plain stand-in for the Unity engine's UI module: texts, images and input fields that hold their values.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
