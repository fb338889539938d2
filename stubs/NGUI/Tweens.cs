// Stand-in for NGUI's tweens, NGUITools and NGUIDebug. Tweens run over unscaled time, as NGUI's
// do by default, and then send callWhenFinished to eventReceiver.
using System;
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	bool playing;
	float elapsed;

	public void Play (bool forward)
	{
		playing = forward;
		elapsed = 0;
	}

	/// <summary>Back to the start of the tween.</summary>
	public void Reset ()
	{
		elapsed = 0;
		OnUpdate (0);
	}

	void Update ()
	{
		if (!playing)
			return;
		elapsed += Time.unscaledDeltaTime;
		OnUpdate (Math.Min (1f, elapsed / duration));
		if (elapsed >= duration) {
			playing = false;
			if (eventReceiver && !string.IsNullOrEmpty (callWhenFinished))
				eventReceiver.SendMessage (callWhenFinished, SendMessageOptions.DontRequireReceiver);
		}
	}

	protected virtual void OnUpdate (float factor)
	{
	}
}

public class TweenPosition : UITweener
{
	Vector3 from, to;

	protected override void OnUpdate (float f)
	{
		transform.localPosition = new Vector3 (from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
	}

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		var tween = go.GetComponent<TweenPosition> () ?? go.AddComponent<TweenPosition> ();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.Play (true);
		return tween;
	}
}

public static class NGUITools
{
	/// <summary>A copy of the prefab, children and components included, under parent.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		var go = (GameObject)UnityEngine.Object.Instantiate (prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}

public static class NGUIDebug
{
	public static void Log (string text)
	{
		Console.Error.WriteLine (text);
	}
}
