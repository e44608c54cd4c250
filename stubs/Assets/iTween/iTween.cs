// Stands in for iTween: each call adds a tween to the object that, after its delay and time, jumps
// to its end value and sends its callbacks. A looping tween never ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop }

	Hashtable args;
	Action apply;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[((string)args[i]).ToLower()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, delegate {
			if (true.Equals(args["islocal"]))
				t.localPosition = With(t.localPosition, args);
			else
				t.position = With(t.position, args);
		});
	}

	// The move ends where the object already is.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, delegate { });
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Launch(target, Hash("time", time), delegate { t.position += t.rotation * amount; });
	}

	public static void RotateBy(GameObject target, Vector3 amount, float time)
	{
		RotateBy(target, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	// Amounts are in whole turns.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, delegate { t.localRotation *= Quaternion.Euler(With(Vector3.zero, args) * 360f); });
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, delegate { t.localScale = With(t.localScale, args); });
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		// Only a numeric "to" is used, and it is sent once through onupdate as a float at the end,
		// while iTween sends onupdate every frame with the values between from and to.
		Launch(target, args, delegate {
			((args["onupdatetarget"] as GameObject) ?? target).SendMessage((string)args["onupdate"], Convert.ToSingle(args["to"]), SendMessageOptions.DontRequireReceiver);
		});
	}

	static void Launch(GameObject target, Hashtable args, Action apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.apply = apply;
	}

	static Vector3 With(Vector3 v, Hashtable args)
	{
		v.x = Get(args, "x", v.x);
		v.y = Get(args, "y", v.y);
		v.z = Get(args, "z", v.z);
		return v;
	}

	static float Get(Hashtable args, string key, float missing)
	{
		return args[key] == null ? missing : Convert.ToSingle(args[key]);
	}

	void Update()
	{
		elapsed += true.Equals(args["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < Get(args, "delay", 0f) + Get(args, "time", 1f) || args["looptype"] != null && (LoopType)args["looptype"] != LoopType.none)
			return;
		apply();
		// Any oncompleteparams is ignored here, unlike iTween, which sends it with the oncomplete
		// message.
		if (args["oncomplete"] != null)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}
}
