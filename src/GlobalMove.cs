using UnityEngine;

public class GlobalMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void LateUpdate () {
	}
}
