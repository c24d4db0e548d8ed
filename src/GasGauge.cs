using UnityEngine;

public class GasGauge : MonoBehaviour {
	public float startPoint;
	public float endPoint;
	void Update () {

		var timeSpan = (GameSettings.GetLastTimeForGas().AddSeconds(600)- System.DateTime.Now);
        int time_to_get_one_free = (int)timeSpan.TotalMilliseconds;
		transform.localRotation = Quaternion.Euler (new Vector3 (
			90,
			Mathf.Lerp (startPoint, endPoint, 1f - (time_to_get_one_free / 600000f)),
			0));
	}
}
