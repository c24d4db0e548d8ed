using UnityEngine;

public class FloatingCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition += Vector3.up * Mathf.Sin (Time.time) * 0.005f;
	}
}
