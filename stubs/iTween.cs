// Stand-in for iTween, an outside tweening add-on that no registry serves: each call adds to the
// target a tween that, frame by frame, takes the named axes of its position, scale or angles to
// the given values and, at the end of each run, sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }
	public enum LoopType { loop, pingPong }

	Hashtable args;
	Func<Vector3> get;
	Action<Vector3> set;
	Vector3 from, to;
	float run, duration = -1;

	/// <summary>Keys match whatever their case: callers write both "easetype" and "easeType".</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args["islocal"] is true)
			Launch (target, args, () => t.localPosition, v => t.localPosition = v);
		else
			Launch (target, args, () => t.position, v => t.position = v);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch (target, args, () => t.localScale, v => t.localScale = v);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch (target, args, () => t.eulerAngles, v => t.eulerAngles = v);
	}

	static void Launch (GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.get = get;
		tween.set = set;
	}

	float Value (string key, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise; }

	void Update ()
	{
		run += Time.deltaTime;
		float delay = Value ("delay", 0);
		if (run < delay)
			return;
		if (duration < 0) {
			from = get ();
			to = new Vector3 (Value ("x", from.x), Value ("y", from.y), Value ("z", from.z));
			duration = args.ContainsKey ("speed") ? (to - from).magnitude / Value ("speed", 0) : Value ("time", 1);
		}
		float p = Math.Min (1, (run - delay) / duration);
		set (from + (to - from) * Ease (p));
		if (p < 1)
			return;
		if (args.ContainsKey ("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage ((string)args["oncomplete"]);
		LoopType? loop = args["looptype"] as LoopType?;
		if (loop == null) {
			gameObject.components.Remove (this);
		} else {
			// A loop starts again from the start; a ping-pong goes back.
			run = delay;
			if (loop == LoopType.pingPong) {
				Vector3 back = from;
				from = to;
				to = back;
			}
		}
	}

	float Ease (float p)
	{
		if (!(args["easetype"] is EaseType.easeOutElastic) || p == 1)
			return p;
		return (float)(Math.Pow (2, -10 * p) * Math.Sin ((p * 10 - 0.75) * 2 * Math.PI / 3) + 1);
	}
}
