// Stand-in for Unity's UI and TextMeshPro: the image and texts that src/ writes to.
namespace UnityEngine.UI {
    public class RawImage : Component {
        public Texture2D texture;
    }
}

namespace TMPro {
    public class TextMeshProUGUI : UnityEngine.Component {
        public string text = "";
    }
}
