// A small working replacement for the iTween tween library, which no registry serves: only Hash,
// MoveTo and the two quadratic eases that the scripts use. MoveTo adds an iTween to the object,
// and the engine's frame step moves it in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad,
		easeOutQuad
	}

	Hashtable args;
	float f_elapsed;
	bool b_moving;
	Vector3 from;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}
	/// <summary>
	/// Replaces the move already running on the object.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		tween.args = args;
		tween.f_elapsed = 0.0f;
		tween.b_moving = false;
	}
	void Update ()
	{
		if (args == null) {
			return;
		}
		f_elapsed += Time.deltaTime;
		float f_delay = args.ContainsKey ("delay") ? Convert.ToSingle (args ["delay"]) : 0.0f;
		if (f_elapsed < f_delay) {
			return;
		}
		// The move starts from where the object stands once the delay is over.
		if (!b_moving) {
			b_moving = true;
			from = gameObject.transform.localPosition;
		}
		float t = Math.Min (1.0f, (f_elapsed - f_delay) / Convert.ToSingle (args ["time"]));
		float e = (EaseType)args ["easeType"] == EaseType.easeInQuad ? t * t : t * (2.0f - t);
		Vector3 to = (Vector3)args ["position"];
		gameObject.transform.localPosition = t < 1.0f ? new Vector3 (from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e) : to;
		if (t == 1.0f) {
			Hashtable done = args;
			args = null;
			string s_oncomplete = done ["oncomplete"] as string;
			if (!string.IsNullOrEmpty (s_oncomplete)) {
				((GameObject)(done ["oncompletetarget"] ?? gameObject)).SendMessage (s_oncomplete);
			}
		}
	}
}
