/*
 * On start, sets this renderer's material render queue to 4001; Unity draws higher queue values
 * after lower ones.
 */
using UnityEngine;

public class Priority : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Renderer> ().material.renderQueue = 4001;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
