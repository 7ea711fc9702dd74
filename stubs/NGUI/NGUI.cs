// Stand-in for NGUI, the UI kit: widgets, labels, sprites, buttons and the progress bar hold state;
// popup lists run their onChange handlers, anchors place their object in screen pixels, and tweens
// play from -> to over their duration.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 20;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	// As in NGUI, the button is enabled while its collider is, and a tap needs an enabled collider.
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return enabled && c != null && c.enabled; }
		set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; }
	}
	public string normalSprite;
	public string hoverSprite;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

/// <summary>A handler as a scene wires it: a script and the name of its method.</summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		if (target != null)
			Host.Call(target, methodName, null, true);
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selection;

	// The handlers run when the value changes to another item, and once more at Start.
	public string value
	{
		get { return selection; }
		set
		{
			if (selection == value)
				return;
			selection = value;
			Changed();
		}
	}

	void Start()
	{
		Changed();
	}

	void Changed()
	{
		foreach (EventDelegate d in onChange.ToArray())
			d.Execute();
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Side side = Side.Center;
	public Vector2 relativeOffset;

	// Places the object at its side or corner of the screen plus relativeOffset times the screen size.
	void Update()
	{
		float x = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f
			: side == Side.BottomRight || side == Side.Right || side == Side.TopRight ? Screen.width : Screen.width / 2f;
		float y = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f
			: side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? Screen.height : Screen.height / 2f;
		transform.position = new Vector3(x + relativeOffset.x * Screen.width, y + relativeOffset.y * Screen.height, transform.position.z);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	void Update()
	{
		factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
		Sample(Mathf.Clamp01(factor));
		if (factor >= 1f)
			enabled = false;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	public void Play(bool forward) { enabled = true; }
	public void PlayForward() { Play(true); }

	protected abstract void Sample(float t);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	protected override void Sample(float t)
	{
		value = Mathf.Lerp(from, to, t);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = value;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject go in Host.LiveObjects())
			if (go.layer == layer && go.GetComponent<Camera>() != null)
				return go.GetComponent<Camera>();
		return null;
	}
}

public static class Localization
{
	// Kept in PlayerPrefs under "Language", as NGUI keeps it between starts. The screen's texts would
	// show the language set: the stand-in logs it.
	public static string language
	{
		get { return PlayerPrefs.GetString("Language", ""); }
		set { PlayerPrefs.SetString("Language", value); Debug.Log("Language: " + value); }
	}
}
