/*
 * At Start, sets the Rigidbody centre of mass to the average of the points' world positions,
 * shifted centerOffset along the car's forward axis and converted to local space.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
public class CarCenterOfMass : MonoBehaviour {

	public Transform[] points;
	public float centerOffset;

	// Use this for initialization
	void Start () {

		Vector3 center = Vector3.zero;
		foreach (Transform point in points) {
			center += point.position / points.Length;	
		}
		this.GetComponent<Rigidbody> ().centerOfMass = this.transform.InverseTransformPoint(center+transform.forward*centerOffset);	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
