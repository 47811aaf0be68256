/*
 * Keeps a single registry of character names and their count. The first instance to wake becomes
 * the shared Instance and survives scene loads, and a later copy removes its own component.
 * Pressing C prints the count and every name.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharaRoot : MonoBehaviour {

	private static CharaRoot instance = null;

	public static CharaRoot Instance{
		get{ return instance; }
	}
	void Awake()
	{
		if(instance == null)
		{	
			instance = this;
		}else{
			DestroyObject(this);			
		}
	}


	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}

	public int CharaNum;
	public List<string> CharaNameList = new List<string>();
	/// <summary>
	/// A name that is already listed is ignored, so CharaNum rises only when a new entry is added
	/// and tracks the list length.
	/// </summary>
	public void addChara(string name)
	{
		if(CharaNameList.Contains(name))
		{
			return;
		}

		CharaNum++;
		CharaNameList.Add(name);
	}
	public void removeChara(string name){
		// Remove reports whether the name was found, so removing a name that is not listed leaves
		// the count unchanged.
		if(CharaNameList.Remove(name))
		{
			CharaNum--;
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.C)) {
			print ("chara num : " + CharaNum);	
			for(int i = 0; i<CharaNameList.Count;i++)
			{
				print (i + "番目 : " + CharaNameList[i]);
			}
		}
	}
}
