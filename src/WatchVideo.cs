/*
 * A menu button that starts a rewarded video. On touch, it stamps the static dataTime, reports the
 * event, and passes PreviousWindow to GuiManager when one is set. For each of the five button
 * types, it shows a rewarded video and records the matching reward kind on CallBacks.
 */
using UnityEngine;

public class WatchVideo : MenuButton {

	public override void OnTouch() {
		WatchVideo.dataTime = System.DateTime.Now;
		SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideo();
		if(PreviousWindow != null) {
			SingletonBehaviour<GuiManager>.instance.previousWindow = PreviousWindow;
		}
		// Each branch requests the video before it sets the reward kind. A type that matches none
		// of the five shows no video and only logs.
		if(type == WatchVideoButton.HEALTH) { 
			print("Jordan - Reward Ad");
			print("Health Pack");
			AdmobManager.instance.ShowRewardBasedVideo();
			CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.HEALTH;
		}
		if(type == WatchVideoButton.FUEL_UP) { 
			print("Jordan - Reward Ad");
			print("Fuel Pack");
			AdmobManager.instance.ShowRewardBasedVideo();
			CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.FUEL_UP;
		}
		if(type == WatchVideoButton.CASH) { 
			print("Jordan - Reward Ad");
			print("Cash Pack");
			AdmobManager.instance.ShowRewardBasedVideo();
			CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.CASH;
		}
		if(type == WatchVideoButton.NITRO) { 
			print("Jordan - Reward Ad");
			print("Nitro Pack");
			AdmobManager.instance.ShowRewardBasedVideo();
			CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.NITRO;
		}
		if(type == WatchVideoButton.SHIELD) { 
			print("Jordan - Reward Ad");
			print("Shield Item");
			AdmobManager.instance.ShowRewardBasedVideo();
			CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.SHIELD;
		}
		Debug.Log("WACZ");
	}

	void OnEnable() {
	}

	void Start () {
		dataTime = System.DateTime.Now;
	}

	public static System.DateTime dataTime;
	public GameObject PreviousWindow;
	public WatchVideoButton type;
}
