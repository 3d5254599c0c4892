// Stand-in for the iTween animation plug-in: linear tweens of position, scale, rotation and material colour, then the oncomplete message.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Every tween here is linear: the easetype key is never read, unlike iTween, whose default
	/// ease is easeOutExpo; the speed and looptype keys are ignored too.
	/// </summary>
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, spring }

	const int Move = 0, Scale = 1, Rotate = 2, Tint = 3;
	const int To = 0, From = 1, By = 2;
	int kind, mode;
	Hashtable args;
	bool local, realTime, running;
	float time, delay, elapsed, last;
	// from the start value through the path points to the end value
	Vector3[] points;
	Vector3 back;
	Color color0, color1;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Move, To); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Move, From); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Scale, To); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Scale, From); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Rotate, To); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Rotate, From); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Rotate, By); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Tint, To); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Tint, From); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Tint, To); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, Tint, From); }

	static void Launch(GameObject target, Hashtable args, int kind, int mode) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.mode = mode;
		tween.time = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
		tween.local = args["islocal"] is bool && (bool)args["islocal"];
		tween.realTime = args["ignoretimescale"] is bool && (bool)args["ignoretimescale"];
		tween.last = Time.realtimeSinceStartup;
		if (mode != From) return;
		// set the given values now, tween back to the current ones
		if (kind == Tint) {
			tween.color1 = tween.renderer.material.color;
			tween.renderer.material.color = tween.TargetColor(tween.color1);
		} else {
			tween.back = tween.Get();
			tween.Set(tween.Target(tween.back));
		}
	}

	float Number(string key, float value) {
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : value;
	}

	Vector3 Target(Vector3 current) {
		if (mode == By) return current + new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)) * 360f;
		if (kind == Move && args.Contains("position")) return (Vector3)args["position"];
		return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
	}

	Color TargetColor(Color current) {
		if (args.Contains("color")) return (Color)args["color"];
		current.a = Number("alpha", current.a);
		return current;
	}

	Vector3 Get() {
		Transform t = transform;
		if (kind == Scale) return t.localScale;
		if (kind == Move) return local ? t.localPosition : t.position;
		return local ? t.localEulerAngles : t.eulerAngles;
	}

	void Set(Vector3 value) {
		Transform t = transform;
		if (kind == Scale) t.localScale = value;
		else if (kind == Move) {
			if (local) t.localPosition = value;
			else t.position = value;
		}
		else if (local) t.localEulerAngles = value;
		else t.eulerAngles = value;
	}

	// the start values are taken when the delay is over
	void Begin() {
		if (kind == Tint) {
			color0 = renderer.material.color;
			if (mode != From) color1 = TargetColor(color0);
			return;
		}
		Vector3 start = Get();
		Vector3[] path = args["path"] as Vector3[];
		// Path points are joined by straight segments, each given an equal share of the time,
		// where iTween draws a curve through them.
		if (mode == To && path != null && path.Length > 0) {
			points = new Vector3[path.Length + 1];
			path.CopyTo(points, 1);
			points[0] = start;
		} else points = new Vector3[] { start, mode == From ? back : Target(start) };
	}

	void Update() {
		float now = Time.realtimeSinceStartup;
		elapsed += realTime ? now - last : Time.deltaTime;
		last = now;
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			Begin();
		}
		float f = time > 0 ? (elapsed - delay) / time : 1;
		if (kind == Tint) renderer.material.color = f < 1 ? Color.Lerp(color0, color1, f) : color1;
		else {
			int n = points.Length - 1, i = Mathf.Min((int)(f * n), n - 1);
			Set(f < 1 ? Vector3.Lerp(points[i], points[i + 1], f * n - i) : points[n]);
		}
		if (f < 1) return;
		// oncompleteparams is never read, so the message goes out with no argument, unlike iTween,
		// which passes that value.
		string message = args["oncomplete"] as string;
		GameObject receiver = args["oncompletetarget"] as GameObject;
		if (message != null) (receiver ? receiver : gameObject).SendMessage(message);
		Destroy(this);
	}
}
