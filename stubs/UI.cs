// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): the
// controls hold their values; nothing is drawn. The host raises their events with SendMessage.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
		public Material material = new Material();

		/// <summary>
		/// rectTransform returns the plain Transform in this stub, unlike Unity, where it returns
		/// the object's RectTransform.
		/// </summary>
		public Transform rectTransform {
			get { return transform; }
		}
	}

	public class Text : Graphic {
		public string text = string.Empty;
	}

	public class Image : Graphic {
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
	}

	public class Toggle : Selectable {
		public bool isOn;
	}

	public class Slider : Selectable {
		float _value;
		public float minValue = 0f;
		public float maxValue = 1f;

		public float value {
			get { return _value; }
			set { _value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}

	public class Scrollbar : Selectable {
		float _value;

		public float value {
			get { return _value; }
			set { _value = Mathf.Clamp01(value); }
		}
	}

	public interface ICanvasRaycastFilter {
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerClickHandler {
		void OnPointerClick(PointerEventData eventData);
	}
}
