// Stand-in for Unity's UI (not rebuilt here): the widgets the scripts call, keeping what a player would see.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public float fillAmount = 1f;
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class ScrollRect : Behaviour {
	}
}
