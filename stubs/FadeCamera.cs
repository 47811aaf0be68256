// Stand-in for the FadeCamera screen-fade asset (a renderer's work, not rebuilt): a fade runs its
// time across frames and then calls its action. It outlives level loads.
using System;
using UnityEngine;

public class FadeCamera : SingletonMonoBehaviour<FadeCamera> {

	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}

	public void UpdateMaskTexture(Texture texture){
	}

	public void FadeOut(float time, Action action){
		iTween.Run(gameObject, null, time, null, action);
	}

	public void FadeIn(float time, Action action){
		iTween.Run(gameObject, null, time, null, action);
	}
}
