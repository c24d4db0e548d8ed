/*
 * Each physics step, keeps x and y fixed and sets z to the follow point's z plus `offset`.
 */
using UnityEngine;

public class StaticCamera : MonoBehaviour {
    public Transform followPoint;
    public float offset = 2.5f;

	void Start () {
		
	}
	
	void FixedUpdate () {
        if (followPoint == null)
            return;

        transform.position = new Vector3(transform.position.x, transform.position.y, followPoint.position.z + offset);
        

	}
}
