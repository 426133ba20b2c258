// Stand-in for Unity's UI (UnityEngine.UI): the state of buttons, images, texts and sliders, with
// nothing drawn. A plain stand-in, not the real UI.
namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.black;
	}

	public class Slider : Behaviour {
		public float value;
	}
}
