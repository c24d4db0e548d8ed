/*
 * Plays a short entry animation every time the object is enabled: a slight shrink, a pop from zero
 * scale, or a 90° turn. Each eases back to the pose captured in Awake, using TimeManager's delta
 * time. While a MakeButtonMesh on the object is not yet initiated, Start sets
 * waitForInitDependencies, and Update then calls Start instead of animating until it is.
 */
using UnityEngine;

public class ResizeOnEnable : MonoBehaviour {

	private Vector3 scale;
	private Quaternion rotation;
	private MakeButtonMesh makeButtonMesh;
	private bool waitForInitDependencies;
	public OnEnableChangeType type;
	public float time;
	public float rescale = 0.95f;
	public float timeDelay = 0.5f;

	void Awake ()
	{
		scale = transform.localScale;
		rotation = transform.localRotation;
		makeButtonMesh = GetComponent<MakeButtonMesh>();
	}

        void OnEnable ()
	{
		// Reuses Start so every enable restarts the animation from its offset pose.
		Start();
	}
   
	void Start () {
	    if (makeButtonMesh)
        {
            if (!makeButtonMesh.initiated)
            {
                    waitForInitDependencies = true;
                    return;
            }
        }
		waitForInitDependencies = false;
		time = 0;
		switch(type)
		{
			case OnEnableChangeType.RESIZE:
			transform.localScale = scale*rescale;
			break;
			
			case OnEnableChangeType.STRONG_POP_UP:
                // A negative lerp factor clamps to 0, so the object holds its start pose for
                // timeDelay / 2.5 seconds, which is 0.2 s with the default 0.5. ROTATE divides by
                // 2.0 instead, giving 0.25 s.
                time = -timeDelay;
				transform.localScale = scale*0f;
			break;
			
			case OnEnableChangeType.ROTATE:
                time = -timeDelay;
				transform.localRotation = rotation;
                transform.Rotate(new Vector3(0, 0, 90f));
			break;
		}
	}

	void Update () {
		if(waitForInitDependencies){
			Start ();
			return;
		}
		switch(type)
		{
			case OnEnableChangeType.RESIZE:
			// Lerping from the current value with a growing factor eases in. Once time reaches 1
			// the pose equals the stored one; for example, RESIZE starting at 0 gets there after
			// 0.4 s.
			transform.localScale = Vector3.Lerp(transform.localScale, scale, time+=(2.5f*SingletonBehaviour<TimeManager>.instance.deltaTime));
			break;
			
			case OnEnableChangeType.STRONG_POP_UP:
                transform.localScale = Vector3.Lerp(transform.localScale, scale, time += (2.5f * SingletonBehaviour<TimeManager>.instance.deltaTime));
			break;
			
			case OnEnableChangeType.ROTATE:
                transform.localRotation = Quaternion.Lerp(transform.localRotation, rotation, time += (2.0f * SingletonBehaviour<TimeManager>.instance.deltaTime));
			break;
		}
	}
}
