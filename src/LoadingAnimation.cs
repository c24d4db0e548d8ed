using UnityEngine;

public class LoadingAnimation : MonoBehaviour {

	public Vector3 start;
	public Vector3 end;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = Vector3.Lerp(start, end, LoadLevelAsynchronic.progress);
	}
}
