// Stand-in for the NGUI user-interface kit (2.x API): widgets keep their state, nothing is drawn; buttons get OnClick
// from the host; tweens really run over game time and call back.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	// Sizes a widget to its art; the placeholders have none.
	public void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public string spriteName;
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}

public class UIButton : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UIFont : Object
{
	public UIFont(string name) { this.name = name; }
}

public class BetterList<T> : List<T> { }

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go)
			go.SetActive(state);
	}

	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}

// Sends functionName to the target (this object where none is set), or to it and all its active children, on a click.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		if (!enabled)
			return;
		GameObject to = target ? target : gameObject;
		foreach (Transform t in includeChildren ? to.GetComponentsInChildren<Transform>() : new[] { to.transform })
			t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Moves its value from `from` to `to` over `duration` seconds of game time while enabled; at the end it disables itself
// and sends callWhenFinished to eventReceiver.
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseInOut }
	public enum Style { Once }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	float direction = 1f;

	void Update()
	{
		factor += duration > 0f ? direction * Time.deltaTime / duration : direction;
		bool finished = direction > 0f ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		Sample();
		if (finished) {
			enabled = false;
			if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Sample()
	{
		float f = factor;
		if (method == Method.EaseIn)
			f = 1f - (float)System.Math.Sin(0.5 * System.Math.PI * (1f - f));
		else if (method == Method.EaseInOut)
			f = f - (float)(System.Math.Sin(2.0 * System.Math.PI * f) / (2.0 * System.Math.PI));
		OnUpdate(f);
	}

	protected abstract void OnUpdate(float f);

	// Runs forward or back from where it stands.
	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	// Puts it at the start of its current direction.
	public void Reset()
	{
		factor = direction > 0f ? 0f : 1f;
		Sample();
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.factor = 0f;
		comp.direction = 1f;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

// The alpha of the object's panel, or else of its widget.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	public float alpha {
		get { return GetComponent<UIPanel>() ? GetComponent<UIPanel>().alpha : GetComponent<UIWidget>().alpha; }
		set {
			if (GetComponent<UIPanel>())
				GetComponent<UIPanel>().alpha = value;
			else
				GetComponent<UIWidget>().alpha = value;
		}
	}

	protected override void OnUpdate(float f) { alpha = from + (to - from) * f; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void OnUpdate(float f) { GetComponent<UIWidget>().color = Color.Lerp(from, to, f); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		comp.from = go.GetComponent<UIWidget>().color;
		comp.to = color;
		return comp;
	}
}
