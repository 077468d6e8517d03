// Plain stand-in for Unity's UI components: they hold the values the game shows.
namespace UnityEngine.UI {
    public class Slider : Behaviour {
        public float minValue;
        public float maxValue = 1f;
        public float value;
    }

    public class Text : Behaviour {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour {
        public Color color = Color.white;
    }
}
