using UnityEngine;

public class FixAspect : MonoBehaviour {

	public GameObject Gui;
	public GameObject button01;
	public GameObject button02;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
