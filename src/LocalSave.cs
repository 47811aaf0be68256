/*
 * Thin static wrapper over PlayerPrefs. Booleans are stored as the int 1 or 0 and read back as
 * true for any nonzero value, so a missing key reads as false.
 */
using UnityEngine;

public static class LocalSave {
	
	/// <summary>
	/// Forces pending PlayerPrefs changes to be written to storage.
	/// </summary>
	public static void SetWrite(){
		PlayerPrefs.Save ();
	}
	
	public static void SetDelete(string name){
		PlayerPrefs.DeleteKey (name);
	}
	
	public static void SetString(string name, string data){
		PlayerPrefs.SetString (name, data);
	}
	
	public static void SetInt(string name, int data){
		PlayerPrefs.SetInt (name, data);
	}
	
	public static void SetBool(string name, bool data){
		var value = 0;
		if (data) value = 1;
		PlayerPrefs.SetInt (name, value);
	}
	
	public static string GetString(string name){
		return  PlayerPrefs.GetString (name);		
	}
	
	/// <summary>
	/// A missing key returns 0 here; the overload below lets the caller choose the default.
	/// </summary>
	public static int GetInt(string name){
		return PlayerPrefs.GetInt (name);		
	}

	public static int GetInt(string name, int def){
		return PlayerPrefs.GetInt (name, def);		
	}
	
	public static bool GetBool(string name){
		var value = false;
		if (PlayerPrefs.GetInt (name) != 0) value = true;
		return value;
	}
}
