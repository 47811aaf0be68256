using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent singleton that holds settings and the message log across scenes; the defaults below
/// apply until they are changed.
/// </summary>
public class ConfigRoot : MonoBehaviour {

	static private ConfigRoot instance = null;
	static public ConfigRoot Instance{
		get { return instance; }
	}

	public Button_MessageSpeed.MessageSpeed speedState;
	public string bgmName;


	public float messageSpeed = 0.02f;
	public float VolumeSE = 0.5f;
	public float VolumeBGM = 0.5f;
	public float VolumeVoice = 0.5f;
	public List<string> arrLog = new List<string>(); 

	// Use this for initialization
	void Awake () {
		if (instance == null)
			instance = this;
		else
			DestroyObject(this);
	}
	
	// Use this for initialization
	void Start () {
		// Kept across scene loads, so values set in one scene reach the next.
		DontDestroyOnLoad(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
