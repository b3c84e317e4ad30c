// Stand-in for iTween: LookTo turns and MoveTo moves an object over time (a path as straight legs
// at an even speed), Stop ends them; iTweenPath holds named paths and iTweenEvent plays one.
// Written from the game's callers, not the package's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Quaternion fromRotation, toRotation;
	Vector3[] path;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		// An odd trailing argument is dropped silently here, while iTween's Hash logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static iTween Begin(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.fromRotation = tween.toRotation = target.transform.rotation;
		return tween;
	}

	public static void LookTo(GameObject target, Hashtable args)
	{
		object look = args["looktarget"];
		Vector3 point = look is Transform ? ((Transform)look).position : (Vector3)look;
		Begin(target, args).toRotation = Quaternion.LookRotation(point - target.transform.position);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Begin(target, args).path = (Vector3[])args["path"];
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) { tween.enabled = false; Destroy(tween); }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		// Progress runs linearly with time in this stub, whereas iTween eases by default
		// (easeOutExpo), so positions and rotations part way through differ from the real package.
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		if (path == null) transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
		else transform.position = PointOnPath(path, t);
		if (t >= 1) Destroy(this);
	}

	static Vector3 PointOnPath(Vector3[] nodes, float t)
	{
		float length = 0;
		for (int i = 1; i < nodes.Length; i++) length += Vector3.Distance(nodes[i - 1], nodes[i]);
		float left = t * length;
		for (int i = 1; i < nodes.Length; i++)
		{
			float leg = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (left <= leg && leg > 0) return Vector3.Lerp(nodes[i - 1], nodes[i], left / leg);
			left -= leg;
		}
		return nodes[nodes.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	void Awake() { paths[pathName] = this; }

	public static Vector3[] GetPath(string name) { return paths[name].nodes.ToArray(); }
	public static Vector3[] GetPathReversed(string name) { return GetPath(name).Reverse().ToArray(); }
}

public class iTweenEvent : MonoBehaviour
{
	public static string complete;
	public string newPath;
	public float time = 1;

	public void Play() { iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(newPath), "time", time)); }
}
