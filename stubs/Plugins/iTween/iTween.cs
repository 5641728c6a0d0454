// Stand-in for iTween, the game's modified copy (EasingFunction and GetEasingFunction public): a component added to
// the target that moves or scales it over the engine's frames, along a path when given one, then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeInBack,
		easeInSine,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	public delegate float EasingFunction(float start, float end, float value);

	private enum Kind
	{
		Move,
		Scale,
	}

	private Kind kind;
	private Hashtable args;
	private Vector3[] points;		// two for a straight tween, more for a path
	private Quaternion[] rotations;	// "pathrotation": a rotation at each point
	private Transform lookTarget;
	private bool local;
	private bool realTime;
	private float duration;
	private float elapsed;
	private EasingFunction ease;
	private LoopType loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = IsLocal(args);
		Vector3 from = Position(target.transform, local);
		Vector3[] points;
		Vector3[] path = args["path"] as Vector3[];
		if (path != null)
		{
			// "movetopath" (true unless given) starts the path from where the target is; else from the path's first node.
			bool moveToPath = args["movetopath"] == null || (bool)args["movetopath"];
			points = new Vector3[path.Length + (moveToPath ? 1 : 0)];
			if (moveToPath)
				points[0] = from;
			path.CopyTo(points, moveToPath ? 1 : 0);
		}
		else
		{
			points = new Vector3[] { from, Target(args, "position", from) };
		}
		Launch(target, Kind.Move, points, args);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		bool local = IsLocal(args);
		Vector3 to = Position(target.transform, local);
		Vector3 from = Target(args, "position", to);
		SetPosition(target.transform, local, from);
		Launch(target, Kind.Move, new Vector3[] { from, to }, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		bool local = IsLocal(args);
		Vector3 from = Position(target.transform, local);
		Vector3 amount = Target(args, "amount", Vector3.zero);
		Launch(target, Kind.Move, new Vector3[] { from, from + amount }, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.localScale;
		Launch(target, Kind.Scale, new Vector3[] { from, Target(args, "scale", from) }, args);
	}

	// Draws a path in the editor's scene view: nothing to draw here.
	public static void DrawPath(Vector3[] path, Color color)
	{
	}

	public static EasingFunction GetEasingFunction(EaseType easeType)
	{
		switch (easeType)
		{
		case EaseType.spring:
			return Spring;
		case EaseType.easeInBack:
			return EaseInBack;
		case EaseType.easeInSine:
			return EaseInSine;
		default:
			return Linear;
		}
	}

	private static float Linear(float start, float end, float value)
	{
		return start + (end - start) * value;
	}

	// Overshoots the end a few times, less each time, and settles on it.
	private static float Spring(float start, float end, float value)
	{
		float rest = 1f - value;
		return start + (end - start) * (1f - rest * rest * rest * Mathf.Cos(value * Mathf.PI * 2.5f));
	}

	// Backs off a little before going to the end.
	private static float EaseInBack(float start, float end, float value)
	{
		const float overshoot = 1.70158f;
		return start + (end - start) * value * value * ((overshoot + 1f) * value - overshoot);
	}

	private static float EaseInSine(float start, float end, float value)
	{
		return start + (end - start) * (1f - Mathf.Cos(value * Mathf.PI / 2f));
	}

	private static bool IsLocal(Hashtable args)
	{
		return args["islocal"] != null && (bool)args["islocal"];
	}

	private static Vector3 Position(Transform t, bool local)
	{
		return local ? t.localPosition : t.position;
	}

	private static void SetPosition(Transform t, bool local, Vector3 value)
	{
		if (local)
			t.localPosition = value;
		else
			t.position = value;
	}

	// The vector under the key, else the given one, with the "x", "y", "z" keys put in.
	private static Vector3 Target(Hashtable args, string key, Vector3 value)
	{
		if (args[key] is Vector3)
			value = (Vector3)args[key];
		if (args["x"] != null)
			value.x = Convert.ToSingle(args["x"]);
		if (args["y"] != null)
			value.y = Convert.ToSingle(args["y"]);
		if (args["z"] != null)
			value.z = Convert.ToSingle(args["z"]);
		return value;
	}

	private static void Launch(GameObject target, Kind kind, Vector3[] points, Hashtable args)
	{
		// A new tween replaces the target's running one of the same kind.
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind)
				Destroy(running);
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.points = points;
		tween.rotations = args["pathrotation"] as Quaternion[];
		tween.lookTarget = args["looktarget"] as Transform;
		tween.local = IsLocal(args);
		tween.realTime = args["ignoretimescale"] != null && (bool)args["ignoretimescale"];
		tween.ease = GetEasingFunction(args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear);
		tween.loopType = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		if (args["speed"] != null)
		{
			float length = 0f;
			for (int i = 1; i < points.Length; i++)
				length += Vector3.Distance(points[i - 1], points[i]);
			tween.duration = length / Convert.ToSingle(args["speed"]);
		}
		else
		{
			tween.duration = args["time"] != null ? Convert.ToSingle(args["time"]) : 1f;
		}
	}

	void Update()
	{
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(ease(0f, 1f, t));
		if (t < 1f)
			return;

		SendComplete();
		if (loopType == LoopType.none)
		{
			Destroy(this);
			return;
		}
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
		{
			Array.Reverse(points);
			if (rotations != null)
				Array.Reverse(rotations);
		}
	}

	// Puts the target at the point of the way at the eased fraction p.
	private void Apply(float p)
	{
		Vector3 value;
		int segment = 0;
		float s = p;
		if (points.Length == 2)
		{
			value = points[0] + (points[1] - points[0]) * p;
		}
		else
		{
			// A Catmull-Rom curve through the points, each stretch an equal share of the time.
			int last = points.Length - 1;
			float f = Mathf.Clamp01(p) * last;
			segment = Mathf.Min((int)f, last - 1);
			s = f - segment;
			Vector3 p0 = points[Mathf.Max(segment - 1, 0)];
			Vector3 p1 = points[segment];
			Vector3 p2 = points[segment + 1];
			Vector3 p3 = points[Mathf.Min(segment + 2, last)];
			value = 0.5f * (2f * p1 + (p2 - p0) * s + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (s * s) + (3f * p1 - p0 - 3f * p2 + p3) * (s * s * s));
		}

		if (kind == Kind.Scale)
		{
			transform.localScale = value;
			return;
		}
		SetPosition(transform, local, value);
		if (lookTarget != null)
		{
			transform.LookAt(lookTarget);
		}
		else if (rotations != null && rotations.Length > 0)
		{
			// The rotations belong to the path's nodes; a leading start point has none of its own.
			int offset = points.Length - rotations.Length;
			int a = Mathf.Clamp(segment - offset, 0, rotations.Length - 1);
			int b = Mathf.Clamp(segment + 1 - offset, 0, rotations.Length - 1);
			Quaternion r = Quaternion.Slerp(rotations[a], rotations[b], Mathf.Clamp01(s));
			if (local)
				transform.localRotation = r;
			else
				transform.rotation = r;
		}
	}

	private void SendComplete()
	{
		string method = args["oncomplete"] as string;
		if (method == null)
			return;
		GameObject receiver = args["oncompletetarget"] as GameObject;
		if (receiver == null)
			receiver = gameObject;
		receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
