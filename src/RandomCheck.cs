/*
 * Logs one random integer from 0 to 39 when it starts.
 */
using UnityEngine;

public class RandomCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log(Random.Range(0, 40));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
