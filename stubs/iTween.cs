// Stands in for the iTween plug-in, an outside Unity add-on that no registry serves: a small working
// replacement written from ScaleSample's calls, with only the members that it uses.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// Only four ease types exist here, where iTween offers many more, such as easeOutExpo and
	/// spring.
	/// </summary>
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	bool b_isStab;
	bool b_isRunning;
	float startTime;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	// Tweens the localScale to "x", "y", "z" over "time" after "delay", eased and looped.
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	// Plays "audioclip" once after "delay", at "volume" and "pitch".
	public static void Stab(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool isStab)
	{
		iTween tween = (iTween) target.AddComponent(typeof(iTween));
		tween.args = args;
		tween.b_isStab = isStab;
		tween.startTime = Time.time + tween.Value("delay", 0);
	}

	float Value(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	void Update()
	{
		if (Time.time < startTime) return;
		if (b_isStab)
		{
			AudioSource source = (AudioSource) GetComponent(typeof(AudioSource));
			if (source == null) source = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
			source.clip = (AudioClip) args["audioclip"];
			source.volume = Value("volume", 1);
			source.pitch = Value("pitch", 1);
			source.Play();
			Destroy(this);
			return;
		}
		if (!b_isRunning)
		{
			b_isRunning = true;
			from = transform.localScale;
			to = new Vector3(Value("x", from.x), Value("y", from.y), Value("z", from.z));
		}
		float duration = Value("time", 1);
		float t = duration > 0 ? (Time.time - startTime) / duration : 1;
		LoopType loop = args.Contains("loopType") ? (LoopType) args["loopType"] : LoopType.none;
		if (loop == LoopType.none && t >= 1)
		{
			transform.localScale = to;
			Destroy(this);
			return;
		}
		if (loop == LoopType.loop) t = t % 1;
		if (loop == LoopType.pingPong) t = t % 2 > 1 ? 2 - t % 2 : t % 2;
		// With no "easeType" this stub eases linearly, unlike iTween, whose default ease is
		// easeOutExpo.
		float e = Ease(args.Contains("easeType") ? (EaseType) args["easeType"] : EaseType.linear, Mathf.Clamp(t, 0, 1));
		transform.localScale = new Vector3(Mathf.Lerp(from.x, to.x, e), Mathf.Lerp(from.y, to.y, e), Mathf.Lerp(from.z, to.z, e));
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2 - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			default: return t;
		}
	}
}
