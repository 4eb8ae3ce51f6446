// Stand-in for the iTween tweening plug-in: each tween is a component on its target that changes the
// transform linearly over "time" (1 s by default) after "delay", on scaled time. Punches return to
// where they began, "looptype" "loop" repeats, and "onComplete" is sent to the target at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { ScaleTo, MoveTo, MoveBy, PunchScale, PunchPosition, RotateBy }

	Kind kind;
	Hashtable args;
	float delay, duration, elapsed, lastT, lastPunch;
	bool begun, loop;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.ScaleTo, args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, Kind.PunchPosition, args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }

	public static void RotateBy(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Kind.RotateBy, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", args, 0f);
		tween.duration = Number("time", args, 1f);
		// Only "loop" repeats; "pingPong", which iTween plays back and forth, ends after one pass
		// here.
		tween.loop = "loop".Equals(args["looptype"] as string);
	}

	static float Number(string key, Hashtable args, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Amount(Vector3 fallback)
	{
		return new Vector3(Number("x", args, fallback.x), Number("y", args, fallback.y), Number("z", args, fallback.z));
	}

	void Update()
	{
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
		}
		if (!begun)
		{
			begun = true;
			from = kind == Kind.ScaleTo ? transform.localScale : transform.position;
		}
		elapsed += Time.deltaTime;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		Apply(t);
		if (t < 1f) return;
		if (loop)
		{
			elapsed = 0f;
			lastT = 0f;
			lastPunch = 0f;
			return;
		}
		Destroy(this);
		if (args["onComplete"] is string message) gameObject.SendMessage(message);
	}

	void Apply(float t)
	{
		float step = t - lastT;
		lastT = t;
		// A punch swings back and forth twice while it fades, and is back at 0 when t is 1.
		float punch = Mathf.Sin(t * Mathf.PI * 4f) * (1f - t);
		float punchStep = punch - lastPunch;
		lastPunch = punch;
		switch (kind)
		{
			case Kind.ScaleTo:
				transform.localScale = Vector3.Lerp(from, Amount(from), t);
				break;
			case Kind.MoveTo:
				transform.position = Vector3.Lerp(from, Amount(from), t);
				break;
			case Kind.MoveBy:
				transform.position = transform.position + Amount(Vector3.zero) * step;
				break;
			case Kind.PunchScale:
				transform.localScale = transform.localScale + Amount(Vector3.zero) * punchStep;
				break;
			case Kind.PunchPosition:
				transform.position = transform.position + Amount(Vector3.zero) * punchStep;
				break;
			case Kind.RotateBy:
				transform.rotation = transform.rotation * Quaternion.Euler(Amount(Vector3.zero) * (360f * step));
				break;
		}
	}
}
