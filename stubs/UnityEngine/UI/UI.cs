// Stand-in for Unity's UI components (UnityEngine.UI): a slider's value and range, an image's sprite
// and colour; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>The value is kept within minValue..maxValue, and kept within again when the range changes.</summary>
	public class Slider : MonoBehaviour
	{
		float min, max = 1, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = value < min ? min : value > max ? max : value; } }
		public override string ToString() { return value + " of " + min + ".." + max; }
	}
}
