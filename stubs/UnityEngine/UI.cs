// Stand-in for UnityEngine.UI's widgets: they keep their values and draw nothing.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string value = "";
		public string text { get { return value; } set { this.value = value ?? ""; } }
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class RawImage : MonoBehaviour
	{
	}

	public class Slider : MonoBehaviour
	{
	}

	public class Button : MonoBehaviour
	{
	}

	public class Scrollbar : MonoBehaviour
	{
	}

	public class InputField : MonoBehaviour
	{
	}
}
