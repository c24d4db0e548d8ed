/*
 * Spins a wheel about its local x axis each frame, by an angle proportional to how far it moved
 * along z since the last frame, using a radius taken from its mesh bounds and scale.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour {

    float _wheelRadius;
    float _d1;
    float _d2;
    float _velocity;
	public RotateWheels()
	{
		
	}

    // Use this for initialization
    void Start () {
        _wheelRadius = GetComponent<MeshFilter>().mesh.bounds.size.y * transform.localScale.y / 2;
	}
	
	// Update is called once per frame
	void Update () {
        _d1 = transform.position.z;
        _velocity = Mathf.Abs(_d2 - _d1);
        _d2 = _d1;
        transform.Rotate(_velocity * _wheelRadius * Mathf.PI * 60, 0, 0);
        Debug.DrawRay(transform.position - transform.up * _wheelRadius * 2f, transform.up * _wheelRadius * 4f, Color.green);
	}
}
