/*
 * Sets its listener id to 1 in Awake; on each update it is active exactly when (health > 0) equals
 * Show.
 */
using UnityEngine;

public class RepairPanel_Listener : Hard_Menu_Event_Listener {
	private bool SaveMe;
	public bool Show = true;

	void Awake(){
		id = _Menu_LeveL_EventDispatcher.HEALTH;
	}

	public override void OnUpdate (){
		if(GameSettings.health>0)
		{
			gameObject.SetActive(Show);
		}
		else
		{
			gameObject.SetActive(!Show);
		}
	}
}
