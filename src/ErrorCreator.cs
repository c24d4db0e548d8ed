/*
 * On start, resets the isRatedGame preference to 0, then logs the name of an object it finds by
 * name.
 */
using UnityEngine;

public class ErrorCreator : MonoBehaviour {

	string myStr = "Marine";
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt("isRatedGame",0);
		GameObject g = GameObject.Find("CRRREEEDDDSSSDEEDFSDFA");
		Debug.Log("------------------ Beware of error ---------------------  " + g.name);
	}
}
