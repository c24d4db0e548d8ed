/*
 * Bends every material that uses one of the listed curved shaders. Start gathers those materials,
 * and Update moves offset.x slowly toward a randomly chosen target, sending the whole offset to
 * each material as _QOffset and Parameters.Distance as _Dist. Awake publishes the component
 * through the static instance field, and Kurvature reads the offset from there. Setting
 * DisableDinamicCurvature stops both the movement and the per-frame distance update.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CurvatureManager : MonoBehaviour
{
	[System.Serializable]
	public class CurveParameters
	{
		public float MaxHorizontal = 30f;
		public float MinHorizontal = -30f;
		public float ChangeCurveSpeed = 1f;
		public float Distance = 30f;
	}

	public CurveParameters Parameters;
	
	public Vector4 offset = Vector4.zero;

	private List<Material> materials;
	
	public float nextChangeTimer = 0.0f;
	public float nextHorizontalCurve = 0.0f;
	float horizontalStartPosition;

	public float currentSpeed;

	public bool DEBUG_UpdateCurve = false;
	public Vector4 DEBUG_offset = Vector4.zero;


	public System.Random _rand = new System.Random();
	
	//---------------------------------------------------------------------------------
	void Awake()
	{
        materials = new List<Material>();
		instance = this;
	}

	//---------------------------------------------------------------------------------
	void Start()
	{

		// Materials are matched by exact shader name once, here, so a material using any other
		// shader, or one loaded after Start, never gets the curve values.
		Material[] mats = (Material[])Resources.FindObjectsOfTypeAll(typeof(Material));
		foreach (var m in mats)
		{
			if (m.shader.name == "Custom/Curved lightmapped" || m.shader.name == "Custom/bend lm spec" || m.shader.name == "Custom/bend lm spec map" || m.shader.name == "Custom/bend ambient" || m.shader.name == "Custom/bend lm emiss" || m.shader.name == "Custom/bend no-lm" )
            {
				materials.Add(m);
			}
		}

		SetCurve(offset);
		SetDistance(Parameters.Distance);

		nextHorizontalCurve = offset.x;
	}

	public bool DisableDinamicCurvature = false;

	void Update()
	{
		if(DisableDinamicCurvature == false) {  
			// A new target is chosen only when offset.x equals the old one exactly, which the
			// clamps below make happen. Half of MaxHorizontal or MinHorizontal is added and then
			// clamped. With the defaults, a start of 0 gives a target of 15 or -15. At 30, a
			// rising pick stays at 30, so nothing moves that frame and a new pick is made on the
			// next frame.
			if(nextHorizontalCurve == offset.x)
			{
				if(_rand.NextDouble() > 0.5) { 
					nextHorizontalCurve += Parameters.MaxHorizontal * 0.5f;

					//poprawka maksymalnej wartości
					if(nextHorizontalCurve > Parameters.MaxHorizontal) {
						nextHorizontalCurve = Parameters.MaxHorizontal;
					}
				}
				else { 
					nextHorizontalCurve += Parameters.MinHorizontal * 0.5f;

					//poprawka minimalnej wartości
					if(nextHorizontalCurve < Parameters.MinHorizontal) {
						nextHorizontalCurve = Parameters.MinHorizontal;
					}
				}
			
				if(nextHorizontalCurve < offset.x) { 
					horizontalStartPosition = -1.0f;
				}
				else {
					horizontalStartPosition = 1.0f;
				}
			}
                
			if(nextHorizontalCurve != offset.x) { 

				float tempChangeCurveSpeed = Time.deltaTime * Parameters.ChangeCurveSpeed;
				// Lerp from x to x plus the direction by t simply adds direction times t, so the
				// curve moves ChangeCurveSpeed units per second. At speed 1 and 0.02 s frames,
				// that is 0.02 per frame, and any overshoot is clamped back to the target.
				offset.x = Mathf.Lerp(offset.x, offset.x + horizontalStartPosition, tempChangeCurveSpeed);

				if(horizontalStartPosition == -1.0f) {
					if(offset.x < nextHorizontalCurve) {
						offset.x = nextHorizontalCurve;
					}
				}
				else {
					if(offset.x > nextHorizontalCurve) {
						offset.x = nextHorizontalCurve;
					}
				}
			
			
				SetCurve(offset);
			} 
		
			SetDistance(Parameters.Distance);
		}
	}

	private float GetHorizontalCurve()
	{
		return (float)(_rand.NextDouble()) * (Parameters.MaxHorizontal - Parameters.MinHorizontal) + Parameters.MinHorizontal;
	}

	//---------------------------------------------------------------------------------
	private void SetCurve(Vector4 value)
	{
		foreach (var m in materials)
		{
			m.SetVector("_QOffset", value);
		}
	}

	//---------------------------------------------------------------------------------
	private void SetDistance(float value)
	{
		foreach (var m in materials)
		{
			m.SetFloat("_Dist", value);
		}
	}

	public static volatile CurvatureManager instance = null;

}
