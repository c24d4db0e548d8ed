/*
 * Respawns the player, takes one health pack, logs the repair event and resumes gameplay, in that
 * order.
 */
using UnityEngine;

public class RepairByHealthPacks : MenuButton {

	public override void OnTouch ()
	{
		SingletonBehaviour<PlayerManager>.instance.Respawn();
		GameSettings.health--;

		SingletonBehaviour<SWRVE_EventsManager>.instance.RepairAfterRoadblock ();
		SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
	}
}
