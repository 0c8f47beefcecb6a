// Stands in for the Unity engine's UI (UnityEngine.UI): Text, Image and Slider hold their values.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string value = "";
		public virtual string text { get { return value; } set { this.value = value; } }
		public Font font { get; set; }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public int fillOrigin { get; set; }
	}

	public class Selectable : UIBehaviour { }

	public class Slider : Selectable
	{
		float amount;
		public virtual float value { get { return amount; } set { amount = value; } }
	}
}
