// Replacement for the iTween tween library, own code doing the real work: MoveTo, ScaleTo and
// RotateTo driven by a Hash of settings (keys in any case), with time or speed, delay, the ease
// curves the game names, loop and pingPong, and oncomplete messages. A tween is a component on the
// moved object, run on scaled time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween {

	public enum EaseType { linear, easeOutQuad, easeOutSine, easeOutBounce, easeInBounce, easeOutElastic, easeInElastic }

	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>Moves to a world position.</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Tween.Kind.Move); }

	/// <summary>Scales to a local scale.</summary>
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Tween.Kind.Scale); }

	/// <summary>Rotates to raw euler angles: z -1080 spins three times.</summary>
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, Tween.Kind.Rotate); }

	public static void Stop (GameObject target) {
		foreach (Tween t in Tweens (target)) Host.Kill (t);
	}

	public static void Pause (GameObject target) {
		foreach (Tween t in Tweens (target)) t.paused = true;
	}

	public static void Resume (GameObject target) {
		foreach (Tween t in Tweens (target)) t.paused = false;
	}

	static Tween[] Tweens (GameObject target) {
		return target.components.OfType<Tween> ().ToArray ();
	}

	/// <summary>A new tween of a kind replaces the one of that kind already running on the object.</summary>
	static void Launch (GameObject target, Hashtable args, Tween.Kind kind) {
		foreach (Tween old in Tweens (target).Where (t => t.kind == kind)) Host.Kill (old);
		Tween tween = target.AddComponent<Tween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number (args, "delay", 0);
		tween.ease = args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : EaseType.linear;
		tween.loop = args ["looptype"] is LoopType ? (LoopType)args ["looptype"] : LoopType.none;
	}

	internal static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	/// <summary>The ease curve from 0 to 1 at t in 0..1.</summary>
	internal static float Ease (EaseType ease, float t) {
		const float period = 0.3f, shift = period / 4;
		switch (ease) {
		case EaseType.easeOutQuad: return -t * (t - 2);
		case EaseType.easeOutSine: return (float)Math.Sin (t * Math.PI / 2);
		case EaseType.easeOutBounce: return Bounce (t);
		case EaseType.easeInBounce: return 1 - Bounce (1 - t);
		case EaseType.easeOutElastic:
			if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
			return (float)(Math.Pow (2, -10 * t) * Math.Sin ((t - shift) * 2 * Math.PI / period) + 1);
		case EaseType.easeInElastic:
			if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
			return (float)-(Math.Pow (2, 10 * (t - 1)) * Math.Sin ((t - 1 - shift) * 2 * Math.PI / period));
		default: return t;
		}
	}

	static float Bounce (float t) {
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}

/// <summary>One running tween on its object; it takes its start value when its delay ends.</summary>
class Tween : MonoBehaviour {
	internal enum Kind { Move, Scale, Rotate }

	internal Kind kind;
	internal Hashtable args;
	internal float delay, time, elapsed;
	internal iTween.EaseType ease;
	internal iTween.LoopType loop;
	internal bool paused, reverse, begun;
	Vector3 from, to;

	void Update () {
		if (paused) return;
		float dt = Time.deltaTime;
		if (delay > 0) {
			delay -= dt;
			if (delay > 0) return;
			dt = -delay;
		}
		if (!begun) Begin ();
		elapsed += dt;
		float t = elapsed >= time - 1e-4f ? 1 : elapsed / time;
		Apply (Vector3.Lerp (from, to, iTween.Ease (ease, reverse ? 1 - t : t)));
		if (t < 1) return;
		elapsed = 0;
		if (loop == iTween.LoopType.pingPong) reverse = !reverse;
		if (loop != iTween.LoopType.none) return;
		Apply (to);
		Host.Kill (this);
		string message = args ["oncomplete"] as string;
		if (string.IsNullOrEmpty (message)) return;
		GameObject target = args ["oncompletetarget"] as GameObject ?? gameObject;
		target.SendMessage (message, args ["oncompleteparams"]);
	}

	void Begin () {
		begun = true;
		from = Current ();
		to = args ["position"] is Vector3 ? (Vector3)args ["position"] : from;
		to = new Vector3 (iTween.Number (args, "x", to.x), iTween.Number (args, "y", to.y), iTween.Number (args, "z", to.z));
		time = args.ContainsKey ("speed") ? (to - from).magnitude / iTween.Number (args, "speed", 1) : iTween.Number (args, "time", 1);
	}

	Vector3 Current () {
		if (kind == Kind.Move) return transform.position;
		if (kind == Kind.Scale) return transform.localScale;
		Vector3 e = transform.eulerAngles;
		return new Vector3 (Signed (e.x), Signed (e.y), Signed (e.z));
	}

	static float Signed (float angle) { return angle > 180 ? angle - 360 : angle; }

	void Apply (Vector3 v) {
		if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else transform.rotation = Quaternion.Euler (v);
	}
}
