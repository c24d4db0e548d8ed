using UnityEngine;

public class RotateHp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, 20f * TimeManager.instance.deltaTime);
	}
}
