/*
 * Jitters the object every frame with a random pitch within ±1 degree and a scale that pulses ±10%
 * around its starting scale.
 */
using UnityEngine;

public class NitroShacking : MonoBehaviour
{
    private Vector3 scale;

    // Start is called before the first frame update
    void Start()
    {
        scale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localRotation = Quaternion.Euler(new Vector3(2 * (Random.value - 0.5f), 0, 0));
        transform.localScale = (1 + Mathf.Sin(Time.time * 60) / 10) * scale;
    }
}
