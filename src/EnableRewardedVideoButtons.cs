/*
 * Hides this button whenever it is enabled while AdmobManager has no rewarded video ready.
 */
using UnityEngine;

public class EnableRewardedVideoButtons : MonoBehaviour {

	void OnEnable () 
	{
		if(!AdmobManager.instance.isAdmobRewardedVideoReady())
		{
			gameObject.SetActive(false);
		}
	
	}
	
	void Start () 
	{
		
	}

	void Update () 
	{
		
	}
}
