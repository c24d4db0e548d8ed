/*
 * Fades a TextMesh between opaque white and fully transparent about once per second.
 */
using UnityEngine;

public class Pulse : MonoBehaviour {
	TextMesh text;

	float time;

	void Start ()
	{
		text = GetComponent<TextMesh>();
	}

	void OnEnable ()
	{
		time = 0;
	}

	void Update () {
		time += Time.deltaTime;
		// The factor is (1 + sin(6.28·time)) / 2, so at time 0, just after enabling, alpha is 0.5,
		// and at 0.25 s the text is nearly transparent.
		text.color =  Color.Lerp(Color.white, new Color(1, 1, 1, 0), (1 + Mathf.Sin(2 * time * 3.14f)) / 2);
	}
}
