// Stands in for the Unity engine's UI (UnityEngine.UI): Text, Image and Slider hold their values.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		string value = "";
		public string text { get { return value; } set { this.value = value; } }
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public int fillOrigin { get; set; }
	}

	public class Slider : MonoBehaviour
	{
		float amount;
		public float value { get { return amount; } set { amount = value; } }
	}
}
