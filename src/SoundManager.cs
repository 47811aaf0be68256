using UnityEngine;

/// <summary>
/// Persistent singleton that plays the circle calls of the logo intro and the title calls.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager> {

	public AudioClip[] circleCalls = new AudioClip[16];
	public AudioClip[] titleCalls = new AudioClip[16];

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}

	public void PlayCircleCall(int index)
	{
		GetComponent<AudioSource>().PlayOneShot(circleCalls[index]);
	}

	public void PlayTitleCall(int index)
	{
		GetComponent<AudioSource>().PlayOneShot(titleCalls[index]);
	}
}
