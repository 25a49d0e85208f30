// Stand-in for NGUI's widgets: they keep their values and draw nothing.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public static class NGUITools
{
	public static void DestroyChildren(Transform t)
	{
		foreach (Transform child in t) Object.Destroy(child.gameObject);
	}
}

public class UILabel : UIWidget
{
	string value = "";
	public string text { get { return value; } set { this.value = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	float current;
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour
{
	string current = "";
	public string value { get { return current; } set { current = value ?? ""; } }
	/// <summary>No keyboard here: the field is never focused, so there is nothing to release.</summary>
	public void RemoveFocus() { }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>Ticking one toggle of a group unticks the others, as in NGUI.</summary>
public class UIToggle : MonoBehaviour
{
	public int group;
	public bool startsActive;
	bool current;
	public bool value
	{
		get { return current; }
		set
		{
			current = value;
			if (!value || group == 0) return;
			foreach (UIToggle other in FindObjectsOfType<UIToggle>())
				if (other != this && other.group == group) other.current = false;
		}
	}
}

/// <summary>Lays its active children out in a row, in name order.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.gameObject.name))
			child.localPosition = new Vector3(cellWidth * i++, 0, 0);
	}
}
