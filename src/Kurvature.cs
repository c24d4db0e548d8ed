/*
 * Each frame, places every object in kurvedObjects at this transform's position plus the shared
 * curvature offset times the square of its scaled depth from the camera. It can also rotate each
 * object by that offset.
 */
using UnityEngine;

public class Kurvature : MonoBehaviour {
	public Transform[] kurvedObjects;
	public float dist = 200.0f;
	public float meshScale = 0.01f;
	public float _meshScale = 0.01f;
	public bool rotation = true;
		
	void Awake () {
	
	}
	
	void Start () {
		_meshScale = meshScale / (dist/100.0f);
		Kurve();
	}
	void Update () {
		Kurve();
	}
	public void Kurve(){
		
		foreach(Transform tr in kurvedObjects){
			float z = (transform.position.z - Camera.main.transform.position.z) * _meshScale;
			tr.position = transform.position + (Vector3)(CurvatureManager.instance.offset * (z * z));

			if(rotation) { 
				tr.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(CurvatureManager.instance.offset.y, CurvatureManager.instance.offset.x,0) * z / 2.0f);
			}
			
		}
	}
}
