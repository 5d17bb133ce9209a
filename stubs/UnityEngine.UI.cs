// Stand-in for Unity's UI components (not Unity's code): they hold what the scripts set; the host
// in example/ prints them.
namespace UnityEngine.UI {

	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
