using UnityEngine;

public class spring : MonoBehaviour {
    public GameObject atach;
    // Use this for initialization
    void Start () {
        transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 delta_pos = atach.transform.position - transform.position;
        GetComponent<Rigidbody>().AddForce(1000 * delta_pos.normalized / Vector3.Distance(atach.transform.position, transform.position),ForceMode.Acceleration);
	}
}
