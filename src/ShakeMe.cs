using UnityEngine;

public class ShakeMe : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.localRotation = Quaternion.Euler(new Vector3(0,15*Mathf.Sin(Time.time*12*3.14f)*Mathf.Clamp01(-0.5f+Mathf.Sin(Time.time*3.14f)),0));
	}
}
