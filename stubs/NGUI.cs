// Stand-in for NGUI, the game's UI library, not the library itself: only the members the game's
// scripts call, running on the engine stand-in.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { Center }

	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>
/// Moves a factor from 0 to 1 over duration; a Once tween runs onFinished when it ends.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float mTime;
	private bool mFinished;

	protected abstract void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		if (mFinished) return;
		mTime += Time.deltaTime;
		float tFactor = duration > 0f ? mTime / duration : 1f;
		if (style == Style.Once)
		{
			mFinished = tFactor >= 1f;
			OnUpdate(System.Math.Min(tFactor, 1f), mFinished);
			if (mFinished) EventDelegate.Execute(onFinished);
		}
		else if (style == Style.Loop)
		{
			OnUpdate(tFactor % 1f, false);
		}
		else
		{
			float tPing = tFactor % 2f;
			OnUpdate(tPing > 1f ? 2f - tPing : tPing, false);
		}
	}

	/// <summary>
	/// Begin keeps the tween's existing style and onFinished list in this stub, whereas NGUI's
	/// Begin resets style to Once and clears onFinished.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tTween = go.GetComponent<T>();
		if (tTween == null) tTween = go.AddComponent<T>();
		tTween.duration = duration;
		tTween.mTime = 0f;
		tTween.mFinished = false;
		return tTween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class EventDelegate
{
	public delegate void Callback();

	private Callback mCallback;
	private bool mOneShot;

	public static void Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		list.Add(new EventDelegate { mCallback = callback, mOneShot = oneShot });
	}

	/// <summary>
	/// Runs each callback; a one-shot one is removed after it runs.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate tDel in list.ToArray())
		{
			if (tDel.mOneShot) list.Remove(tDel);
			tDel.mCallback();
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener tLis = go.GetComponent<UIEventListener>();
		return tLis != null ? tLis : go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}
