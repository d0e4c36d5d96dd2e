// Stand-in for Unity's UI package (UnityEngine.UI): the components keep the values the scripts set and draw nothing.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic { }

    public class Button : MonoBehaviour { }

    // What is typed shows in its textComponent (the child Text), as in Unity.
    public class InputField : MonoBehaviour
    {
        public Text textComponent;
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                this.value = value ?? "";
                if (textComponent != null) textComponent.text = this.value;
            }
        }
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor = Color.black;
    }

    public class Mask : MonoBehaviour { }
}
