using UnityEngine;

/// <summary>
/// Empty Start and Update, so attaching this component changes nothing at runtime.
/// </summary>
public class OnDisableStoreEvent : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
