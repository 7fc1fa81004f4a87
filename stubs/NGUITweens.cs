// Stand-in for the NGUI tweens: the value moves from where it is to the target over the duration
// as frames pass, eased in and out where asked, and the tween stops at the target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;
	private float factor;
	private bool forward = true;

	public void Reset()
	{
		factor = 0f;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	protected void Restart(float duration)
	{
		this.duration = duration;
		method = Method.Linear;
		Reset();
		Play(true);
	}

	protected void Update()
	{
		factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
		float f = forward ? factor : 1f - factor;
		Apply(method == Method.EaseInOut ? f * f * (3f - 2f * f) : f);
		if (factor >= 1f)
		{
			enabled = false;
		}
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.Restart(duration);
		return tween;
	}

	protected override void Apply(float f)
	{
		transform.localPosition = from + (to - from) * f;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.Restart(duration);
		return tween;
	}

	protected override void Apply(float f)
	{
		// Only this field changes here; NGUI's TweenAlpha sets the alpha of the widget or panel it
		// sits on.
		value = from + (to - from) * f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1);
	public Vector3 to = new Vector3(1, 1, 1);
	public Vector3 value = new Vector3(1, 1, 1);

	protected override void Apply(float f)
	{
		// The scale is only kept in this field; NGUI's TweenScale sets the transform's localScale.
		value = from + (to - from) * f;
	}
}
