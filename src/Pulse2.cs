/*
 * Each frame, blends the material's _TintColor between opaque red and transparent black about once
 * per second, driven by game time.
 */
using UnityEngine;

public class Pulse2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(new Color(1, 0, 0, 1), new Color(0, 0, 0, 0), (1 + Mathf.Sin(2 * Time.time * 3.14f)) / 2));
	}
}
