// Stand-in for Unity's UI components: they hold what the scripts set; the start prints it.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = string.Empty;
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Component {
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class InputField : Component {
		public string text = string.Empty;
	}
}
