// Stand-in for the NGUI widgets and tweens the menus use: a small working replacement. Widgets and panels
// keep their values (nothing is drawn); tweens advance in Update by the frame time, whatever Time.timeScale is.
using System.Linq;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint { public int absolute; }

	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint(), topAnchor = new AnchorPoint();
	public virtual float alpha { get; set; } = 1;
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public override float alpha { get { return color.a; } set { color.a = value; } }
}

public class UIPanel : UIRect { }

public class UILabel : UIWidget { public string text = ""; }

public class UISprite : UIWidget { public float fillAmount = 1; }

public class UI2DSprite : UIWidget { public Sprite sprite2D; }

/// <summary>
/// isEnabled is a plain flag here; NGUI's property reads and switches the button's collider.
/// </summary>
public class UIButton : MonoBehaviour { public bool isEnabled = true; }

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;
	int direction = 1;

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + (duration > 0 ? PlayerLoop.FrameTime / duration : 1) * direction);
		bool finished = direction > 0 ? tweenFactor >= 1 : tweenFactor <= 0;
		OnUpdate(tweenFactor, finished);
		if (finished) enabled = false;
	}

	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Starts the object's tween of this kind from the beginning; a duration of 0 applies its end at once.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.tweenFactor = 0;
		comp.direction = 1;
		comp.enabled = duration > 0;
		if (duration <= 0) comp.OnUpdate(1, true);
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		comp.from = go.transform.localScale;
		comp.to = scale;
		return Begin<TweenScale>(go, duration);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = Vector3.Lerp(from, to, factor); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return Begin<TweenPosition>(go, duration);
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from = Quaternion.identity, to = Quaternion.identity;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localRotation = Quaternion.Slerp(from, to, factor); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = go.GetComponent<TweenRotation>() ?? go.AddComponent<TweenRotation>();
		comp.from = go.transform.localRotation;
		comp.to = rot;
		return Begin<TweenRotation>(go, duration);
	}
}

// Fades the widget or panel on its object.
public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	public float alpha { get { return GetComponent<UIRect>().alpha; } set { GetComponent<UIRect>().alpha = value; } }
	protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }
}

// Plays the tweens on its object and its children, forward or back.
public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward) { PlayOn(gameObject, forward); }

	/// <summary>
	/// Always walks every child, where NGUI's UIPlayTween plays its tween target's children only
	/// when includeChildren is set.
	/// </summary>
	static void PlayOn(GameObject go, bool forward)
	{
		foreach (UITweener tween in go.GetComponents<UITweener>()) tween.Play(forward);
		for (int i = 0; i < go.transform.childCount; i++) PlayOn(go.transform.GetChild(i).gameObject, forward);
	}
}
