using UnityEngine;

public class GarbageColector : MonoBehaviour {

	// Update is called once per frame
	private float time;
	void Update () {
	}
}
