// Stand-in for Unity's UI package (UnityEngine.UI): the members that src/ uses; nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite overrideSprite;
	}

	public class Button : Behaviour {
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Slider : Behaviour {
		public float value;
	}
}
