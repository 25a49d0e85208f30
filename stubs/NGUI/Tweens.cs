// Stand-in for NGUI's tweens: a tween runs from its start while enabled and switches itself off
// at its end.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 0.3f;
	float factor;
	public float tweenFactor { get { return factor; } set { factor = Mathf.Clamp01(value); } }

	public void ResetToBeginning() { tweenFactor = 0f; Sample(0f); }

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + Time.deltaTime / duration);
		Sample(tweenFactor);
		if (tweenFactor >= 1f) enabled = false;
	}

	protected virtual void Sample(float factor) { }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.zero, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from = Vector3.zero, to = Vector3.zero;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

/// <summary>Fades the widget on its object, if there is one.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}

/// <summary>Tints the widget on its object, if there is one.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, f);
	}
}
