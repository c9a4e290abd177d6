// Replacement for the iTween tween library: a component on the object moves or scales it over time (delay, path, easing, loops), then removes itself.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each launch adds a component that waits out its delay, then eases values each frame until it
/// loops or removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	EaseType easeType;
	LoopType loopType;
	bool isLocal, begun, reverse;
	Vector3 from, to;
	Vector3[] points;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd last argument is dropped here; iTween logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) tween.Kill();
	}

	// A new tween replaces the object's running tween of the same kind.
	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween old in Tweens(target)) if (old.kind == kind) old.Kill();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween.time = tween.args.Contains("time") ? Convert.ToSingle(tween.args["time"]) : 1;
		tween.delay = tween.args.Contains("delay") ? Convert.ToSingle(tween.args["delay"]) : 0;
		// Without an ease type this stub moves linearly; iTween defaults to easeOutExpo.
		tween.easeType = tween.args.Contains("easetype") ? Enum.Parse<EaseType>("" + tween.args["easetype"], true) : EaseType.linear;
		tween.loopType = tween.args.Contains("looptype") ? Enum.Parse<LoopType>("" + tween.args["looptype"], true) : LoopType.none;
		tween.isLocal = tween.args.Contains("islocal") && (bool)tween.args["islocal"];
	}

	static iTween[] Tweens(GameObject target) => target.GetComponents<iTween>();

	void Kill()
	{
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		delay -= Time.deltaTime;
		if (delay > 0) return;
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float p = time > 0 ? Math.Min(1, elapsed / time) : 1;
		Apply(Ease(reverse ? 1 - p : p, easeType));
		if (p < 1) return;
		if (loopType == LoopType.none)
		{
			Kill();
			return;
		}
		elapsed = 0;
		if (loopType == LoopType.pingPong) reverse = !reverse;
	}

	// The start values are taken when the delay is over, as the library does.
	void Begin()
	{
		begun = true;
		from = to = Current();
		if (args.Contains("path"))
		{
			Vector3[] path = (Vector3[])args["path"];
			points = new Vector3[path.Length + 1];
			points[0] = from;
			path.CopyTo(points, 1);
		}
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
	}

	Vector3 Current() => kind == "scale" ? transform.localScale : isLocal ? transform.localPosition : transform.position;

	void Apply(float e)
	{
		// Paths follow straight segments here; iTween follows a curved spline through the points.
		Vector3 v = points != null ? OnPath(e) : from + (to - from) * e;
		if (kind == "scale") transform.localScale = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}

	// The point at the fraction e of the path's length, from the object's start through each point.
	Vector3 OnPath(float e)
	{
		float length = 0;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
		float d = Math.Clamp(e, 0, 1) * length;
		for (int i = 1; i < points.Length; i++)
		{
			float segment = Vector3.Distance(points[i - 1], points[i]);
			if (d <= segment && segment > 0) return Vector3.Lerp(points[i - 1], points[i], d / segment);
			d -= segment;
		}
		return points[points.Length - 1];
	}

	static float Ease(float t, EaseType type)
	{
		switch (type)
		{
			case EaseType.easeInOutBack:
				float s = 1.70158f * 1.525f;
				t *= 2;
				if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
				t -= 2;
				return 0.5f * (t * t * ((s + 1) * t + s) + 2);
			default: return t;
		}
	}
}
