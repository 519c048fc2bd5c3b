// Small replacement of the iTween tween library: MoveTo, ScaleTo, ScaleFrom, RotateTo, FadeTo and
// Stop, each driven by a component that the call adds to its target. Only the keys the game uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Rotate, Fade }

	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	Hashtable args;
	Vector3 from, to, through;
	bool curve, isLocal, ignoreTimeScale, loop, stopped;
	float duration, elapsed;
	string ease;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 now = local ? target.transform.localPosition : target.transform.position;
		Vector3 end = args.ContainsKey("position") ? (Vector3)args["position"] : Axes(args, now);
		var tween = Begin(target, Kind.Move, args, now, end);
		if (tween == null) return;
		if (args["path"] is Vector3[] path)
		{
			// A quadratic curve that leaves from here, passes the first point halfway and ends at the last.
			tween.to = path[path.Length - 1];
			tween.through = path[0] * 2 - (now + tween.to) * 0.5f;
			tween.curve = true;
		}
		tween.isLocal = local;
		tween.Run();
	}

	public static void ScaleTo(GameObject target, Hashtable args) =>
		Begin(target, Kind.Scale, args, target.transform.localScale, (Vector3)args["scale"])?.Run();

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 end = target.transform.localScale;
		Begin(target, Kind.Scale, args, (Vector3)args["scale"], end)?.Run();
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 now = target.transform.rotation.eulerAngles;
		Begin(target, Kind.Rotate, args, now, Axes(args, now))?.Run();
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		float alpha = target.renderer.material.color.a;
		Begin(target, Kind.Fade, args, new Vector3(alpha, 0, 0), new Vector3(Convert.ToSingle(args["alpha"]), 0, 0))?.Run();
	}

	/// <summary>Stops every tween running on the target where it stands.</summary>
	public static void Stop(GameObject target) => StopAll(target, null);

	static void StopAll(GameObject target, Kind? kind)
	{
		foreach (var t in running.ToArray())
			if (t == null || (t.gameObject == target && (kind == null || t.kind == kind))) t.Finish(false);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
		{
			object other = b[e.Key];
			if (e.Value is Vector3[] path && other is Vector3[] otherPath ? !path.SequenceEqual(otherPath) : !Equals(e.Value, other))
				return false;
		}
		return true;
	}

	static Vector3 Axes(Hashtable args, Vector3 v) => new Vector3(Get(args, "x", v.x), Get(args, "y", v.y), Get(args, "z", v.z));
	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	/// <summary>
	/// A new tween replaces one of the same kind already on the target, unless that one was started
	/// with the same arguments: then the call is dropped and gives null.
	/// </summary>
	static iTween Begin(GameObject target, Kind kind, Hashtable args, Vector3 from, Vector3 to)
	{
		foreach (var tween in running)
			if (tween != null && tween.gameObject == target && tween.kind == kind && Same(tween.args, args)) return null;
		StopAll(target, kind);
		var t = target.AddComponent("iTween") as iTween;
		t.kind = kind;
		t.args = args;
		t.from = from;
		t.to = to;
		t.duration = Get(args, "time", 1);
		t.ease = args["easetype"] as string ?? "linear";
		t.loop = "loop".Equals(args["looptype"]);
		t.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		running.Add(t);
		return t;
	}

	void Run()
	{
		Apply(from);
		if (duration <= 0) Finish(true);
	}

	void Update()
	{
		if (stopped) return;
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < duration) { Apply(At(elapsed / duration)); return; }
		if (!loop) { Finish(true); return; }
		elapsed = 0;
		Apply(from);
	}

	Vector3 At(float t)
	{
		float e = Ease(ease, t);
		if (!curve) return from + (to - from) * e;
		float u = 1 - e;
		return from * (u * u) + through * (2 * u * e) + to * (e * e);
	}

	static float Ease(string name, float t)
	{
		switch (name)
		{
			case "easeInExpo": return t <= 0 ? 0 : MathF.Pow(2, 10 * (t - 1));
			// Overshoots the end and settles on it.
			case "spring": return 1 - (1 - t) * (1 - t) * MathF.Cos(3 * MathF.PI * t);
			default: return t;
		}
	}

	void Finish(bool arrived)
	{
		if (stopped) return;
		if (arrived) Apply(to);
		stopped = true;
		running.Remove(this);
		Destroy(this);
	}

	void Apply(Vector3 v)
	{
		Transform tr = gameObject.transform;
		switch (kind)
		{
			case Kind.Move:
				if (isLocal) tr.localPosition = v; else tr.position = v;
				break;
			case Kind.Scale: tr.localScale = v; break;
			case Kind.Rotate: tr.rotation = Quaternion.Euler(v.x, v.y, v.z); break;
			case Kind.Fade:
				Color c = gameObject.renderer.material.color;
				c.a = v.x;
				gameObject.renderer.material.color = c;
				break;
		}
	}
}
