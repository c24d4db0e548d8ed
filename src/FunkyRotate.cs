using UnityEngine;

public class FunkyRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		transform.localRotation = Quaternion.Euler (0f, 3600f * Mathf.Pow(Mathf.Clamp01(Mathf.Sin (Time.time/5f)), 10f), 0f);
	}
}
