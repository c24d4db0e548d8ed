/*
 * Once at Start, sets main texture tiling to the object's x/y scale divided by the texture's pixel
 * size. It can then rescale so one axis, or the larger, equals 1.
 */
using UnityEngine;

public class ChangeTextureParametrs : MonoBehaviour {
    public bool tileY;
    public bool tileX;
    public bool autoTile;

	// Use this for initialization
	void Start () {
        // Builds a 2D vector from the object's local x and y scale.
        Vector2 scale = transform.localScale.x * Vector2.right + transform.localScale.y * Vector2.up;

        scale.x /= GetComponent<Renderer>().material.GetTexture("_MainTex").width;
        scale.y /= GetComponent<Renderer>().material.GetTexture("_MainTex").height;
        if (tileX)
        {
            // tileX divides by y so y becomes 1: scale (2, 1) on a 256×256 texture gives (0.0078,
            // 0.0039), then (2, 1).
            scale/= scale.y;
        }
        if (tileY)
        {
            // Applied after tileX when both are set, so that case ends with x = 1.
            scale /= scale.x;
        }
        if (autoTile)
        {
            // Divides by the larger component so it becomes 1; the zero check avoids dividing by
            // zero.
            float scaleFactor = Mathf.Max(scale.x, scale.y);
            if (scaleFactor!=0)
            {
                scale /= scaleFactor;
            }
        }
        

        GetComponent<Renderer>().material.SetTextureScale("_MainTex", scale);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
