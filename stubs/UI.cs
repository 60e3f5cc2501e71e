// Stand-in for Unity's UnityEngine.UI; it is not Unity.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
