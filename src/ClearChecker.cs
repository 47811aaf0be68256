/*
 * Holds the game-cleared flag as a singleton that survives scene loads. It reads the flag from
 * LocalSave in Awake and writes it back when Clear is called. Pressing D prints the flag and the
 * gallery load count.
 */
using UnityEngine;

public class ClearChecker : MonoBehaviour {


	static private ClearChecker instance = null;
	private ClearChecker () { } 
	
	static public ClearChecker Instance{
		get { return instance;}
	}
	private int loadNum;
	private bool isClear;
	// Use this for initialization
	void Awake () {
		if (instance == null)
			instance = this;
		else
			DestroyObject(this);

		// A stored true restores the clear at startup; without the key, GetBool returns false and
		// isClear keeps its default.
		if(LocalSave.GetBool("isClear"))
		{
			isClear = true;
		}
	}

	public void onLoad_ButtonGallery()
	{
		loadNum++;
	}
	public bool getIsClear()
	{
		return isClear;
	}
	public void Clear()
	{
		isClear = true;
		LocalSave.SetBool("isClear" , true);
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.D))
		{
			print ("------" + "isClear : " + isClear + "----------");
			print ("-------" + "load num : " + loadNum +"---------");
		}
	}
}
