// Stand-in for iTween, the tweening library (no registry here serves it): each tween is a
// component on its object that runs over its time across frames, linear whatever the ease.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeInQuad }

	private string kind;
	private float time, passTime;
	private Action<float> step;
	private Action complete;

	/// <summary>Colour is a renderer's work and isn't rebuilt: the fade only runs its time.</summary>
	public static void FadeFrom(GameObject target, Hashtable args){
		Run(target, "fade", args, null);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time){
		Vector3 from = target.transform.position;
		Run(target, "move", time, t => target.transform.position = from + (position - from) * t, null);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time){
		ScaleTo(target, new Hashtable { { "scale", scale }, { "time", time } });
	}

	public static void ScaleTo(GameObject target, Hashtable args){
		Vector3 from = target.transform.localScale;
		Vector3 to = (Vector3)args["scale"];
		Run(target, "scale", args, t => target.transform.localScale = from + (to - from) * t);
	}

	static void Run(GameObject target, string kind, Hashtable args, Action<float> step){
		Run(target, kind, (float)args["time"], step, () => {
			if(args.ContainsKey("oncomplete")) target.SendMessage((string)args["oncomplete"]);
		});
	}

	/// <summary>A new tween of a kind replaces the one of that kind that runs; a null kind replaces none.</summary>
	internal static void Run(GameObject target, string kind, float time, Action<float> step, Action complete){
		foreach(iTween old in target.GetComponents<iTween>()){
			if(kind != null && old.kind == kind){
				old.enabled = false;
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = time;
		tween.step = step;
		tween.complete = complete;
	}

	void Update () {
		passTime += Time.deltaTime;
		if(step != null) step(time > 0 ? Mathf.Min(1, passTime / time) : 1);
		if(passTime >= time){
			enabled = false;
			Destroy(this);
			if(complete != null) complete();
		}
	}
}
