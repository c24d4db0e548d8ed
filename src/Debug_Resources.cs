/*
 * Every frame, writes the fuel and difficulty values from ResourcesManager into this object's
 * TextMesh, labelled FP and DF.
 */
using UnityEngine;

public class Debug_Resources : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<TextMesh>().text = "FP " + ResourcesManager.FuelProperty.ToString() + " DF " + ResourcesManager.DifficultyProperty.ToString();
	}
}
