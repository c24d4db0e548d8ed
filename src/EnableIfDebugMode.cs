using UnityEngine;

public class EnableIfDebugMode : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(!SingletonBehaviour<DebugManager>.instance.debug_mode)
		{
			Destroy(gameObject);
		}
	}
}
