/*
 * Plays the logo intro. The object fades in from transparent over three seconds through iTween,
 * and on completion a random circle voice plays and a five-second wait starts in Update. When the
 * wait ends, the screen fades out, the Player scene loads, and a random title voice plays once the
 * fade-in finishes.
 */
using UnityEngine;
using System.Collections;

public class CircleLogo : MonoBehaviour {

	private const float fadeTime = 3f;
	private const float waitTimeForJumpToTitle= 5f;
	private float passTime;
	private bool isEndCircleCall;

	[SerializeField]
	private Texture maskTexture;
	private Hashtable table = new Hashtable();
	// Use this for initialization
	void Start () {
		SingletonMonoBehaviour<FadeCamera>.Instance.UpdateMaskTexture(maskTexture);
		table.Add("time", fadeTime);
		table.Add("alpha" , 0f);
		table.Add ("easetype", iTween.EaseType.easeInQuad);
		table.Add("oncomplete", "OnComplete");
		iTween.FadeFrom(this.gameObject, table);
	}
	
	// Update is called once per frame
	void Update () {
		if(isEndCircleCall == true)
		{
			passTime += Time.deltaTime;

			if(passTime > waitTimeForJumpToTitle)
			{
				// Clearing the flag here makes the scene change start only once, instead of on
				// every later frame.
				passTime = 0;
				isEndCircleCall = false;
				print ("go Title");
				goTitle();

			}
		}
	}

	void OnComplete()
	{
		print ("iTween end");
		isEndCircleCall = true;
		int maxNum = 16;
		// Random.Range with int bounds excludes the upper bound, so randnum is 1..255 and modulo
		// 16 gives an index of 0..15; for example, 17 gives 1 and 32 gives 0.
		int randnum = UnityEngine.Random.Range(1, 256);
		playCircleCall(randnum%maxNum);
	}

	void goTitle()
	{
		float time = 1.0f;
		SingletonMonoBehaviour<FadeCamera>.Instance.FadeOut(time, () =>{

			Application.LoadLevel("Player");
			SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn(time, () => {
				int maxNum = 16;
				int randnum = UnityEngine.Random.Range(1, 256);
				playTitleCall(randnum%maxNum);
			});
		});
	}

	void playCircleCall(int index)
	{
		SoundManager.Instance.PlayCircleCall (index);
	}
	void playTitleCall(int index)
	{
		SoundManager.Instance.PlayTitleCall(index);
	}
}
