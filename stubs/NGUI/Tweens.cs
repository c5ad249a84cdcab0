// Stand-in for the NGUI UI kit's tweens: UITweener, TweenScale, TweenAlpha, TweenTransform.
// A tween reaches its end value after delay + duration of game time (at once inside Begin for 0), counted in its own
// Update (so only while its object is active), then calls callWhenFinished by name on eventReceiver.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	bool running;
	bool forward = true;
	float elapsed;

	// Gets or adds the tween of that type on go; a new Begin forgets the last callback.
	protected static T Get<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		return tween;
	}

	// Starts again from the beginning.
	public void Play(bool forward)
	{
		this.forward = forward;
		elapsed = 0f;
		running = true;
		if (duration <= 0f)
			Finish();
	}

	void Update()
	{
		if (!running)
			return;
		elapsed += Engine.FrameTime;
		float t = elapsed - delay;
		if (t < 0f)
			return;
		float f = duration > 0f ? (t + 0.0001f) / duration : 1f;
		if (style == Style.Once)
		{
			if (f >= 1f)
			{
				Finish();
				return;
			}
		}
		else
			f = style == Style.Loop ? f % 1f : 1f - Math.Abs(f % 2f - 1f);
		Sample(Ease(forward ? f : 1f - f));
	}

	void Finish()
	{
		running = false;
		Sample(forward ? 1f : 0f);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			foreach (Component c in eventReceiver.components.ToArray())
			{
				if (c is MonoBehaviour)
					Engine.Send(c, callWhenFinished, this);
			}
		}
	}

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn:
				return f * f;
			case Method.EaseOut:
				return 1f - (1f - f) * (1f - f);
			case Method.EaseInOut:
				return f * f * (3f - 2f * f);
			case Method.BounceIn:
				return 1f - Bounce(1f - f);
			case Method.BounceOut:
				return Bounce(f);
			default:
				return f;
		}
	}

	// Reaches 1 in bounces that shrink toward the end.
	static float Bounce(float f)
	{
		return 1f - Math.Abs((float)Math.Cos(f * Math.PI * 2.5)) * (1f - f) * (1f - f);
	}

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return a + (b - a) * f;
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Get<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.Play(true);
		return tween;
	}

	protected override void Sample(float factor)
	{
		transform.localScale = Lerp(from, to, factor);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float alpha = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Get<TweenAlpha>(go, duration);
		tween.from = tween.alpha;
		tween.to = alpha;
		tween.Play(true);
		return tween;
	}

	protected override void Sample(float factor)
	{
		alpha = from + (to - from) * factor;
	}
}

// Moves the world position to the target's (read as it goes); the start is from's position at Begin.
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;
	Vector3 start;

	public static TweenTransform Begin(GameObject go, float duration, Transform to)
	{
		return Begin(go, duration, null, to);
	}

	public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
	{
		TweenTransform tween = Get<TweenTransform>(go, duration);
		tween.from = from;
		tween.to = to;
		tween.start = from != null ? from.position : go.transform.position;
		tween.Play(true);
		return tween;
	}

	protected override void Sample(float factor)
	{
		if (to != null)
			transform.position = Lerp(start, to.position, factor);
	}
}
