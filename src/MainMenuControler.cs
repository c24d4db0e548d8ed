/*
 * Drives main-menu navigation and builds the notification sequences shown on entering the menu.
 * Navigation keeps a short history of camera ids (current plus three earlier entries) that
 * ChangeMenuCamera pushes onto and Back pops, while telling the camera manager which camera is
 * current and sending ".exit"/".enter" UI events around each switch. Start first saves newly
 * unlocked achievements. It then builds either the post-game summary sequence (records, video and
 * offer notifications, then the score screen) or the start-of-session sequence (pending rewards,
 * first-run or daily reward). Both sequences end in Notification.ShowNotifications, and Update
 * keeps polling the static pending-reward counters.
 */
using UnityEngine;
using System.Collections;

public class MainMenuControler : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene loads and can be set without an instance;
	/// OnLevelWasLoaded reads it to decide whether to show specialOfferNotify.
	/// </summary>
	public static bool promotion = false;

	/// <summary>
	/// Rewards waiting to be granted; CheckPushNotificationReward grants any positive value once
	/// and resets it to zero, while zero or negative values are ignored.
	/// </summary>
	public static int pendingHealthReward = 0;
    public static int pendingCashReward = 0;

	public GameObject specialOfferNotify;

	/// <summary>
	/// Assigned in Awake, so it is null before this object wakes; if several controllers exist, the
	/// last one to wake wins.
	/// </summary>
	public static MainMenuControler instance {
		get { return _instance;}
	}

	private static MainMenuControler _instance;

	public MenuCamera CameraNotification;
	public MenuCamera NeedMoreCashCamera;
	public MenuCamera MainMenu;
	public MenuCamera MysteryBoxCamera;
	public MenuCamera BoosterPacksCamera;
	public MenuCamera Stores;

	/// <summary>
	/// Number of games between "more games" notifications in ShowSummaryScreen.
	/// </summary>
	private int spawnMoreGames = 10;

	/// <summary>
	/// History slots from oldest to newest: backBackBack, backBack, back. Only three earlier
	/// entries are kept, and a fourth push drops the oldest.
	/// </summary>
	private int backBackBackMenuIndex;
	private int backBackMenuIndex;
	private int backMenuIndex;
	public int currentMenuIndex;

	/// <summary>
	/// The exit event for the outgoing camera is sent before the switch; passing back = true
	/// switches without pushing history.
	/// </summary>
	public void ChangeMenuCamera(int _cameraIndex, bool back){
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent (SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".exit");
		if (!back) SetBack( _cameraIndex );
		SingletonBehaviour<MainMenuCameraManager>.instance.Set_Current_MenuCamera_Id (_cameraIndex);
		if (!string.IsNullOrEmpty(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName)) {
			SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent (SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".enter");
		}
	}

	/// <summary>
	/// Sends the action as an event payload, then navigates with a history push so Back returns to
	/// the caller's screen.
	/// </summary>
	public void NeedMoreCash(string action){
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(PayloadsAssembler.SimplePayload("action",action),"need_more_cash.enter");
		instance.ChangeMenuCamera (NeedMoreCashCamera.id,false);
	}

	public void MysteryBox(){
		instance.ChangeMenuCamera (MysteryBoxCamera.id,false);
	}

	public void BoosterPacks(){
		instance.ChangeMenuCamera (BoosterPacksCamera.id,false);
	}

	/// <summary>
	/// Shifts each slot one step older, e.g. current 2, back 0 followed by SetBack(5) gives current
	/// 5, back 2, backBack 0; the old backBackBack value is lost.
	/// </summary>
	public void SetBack(int _cameraIndex){
		backBackBackMenuIndex = backBackMenuIndex;
		backBackMenuIndex = backMenuIndex;
		backMenuIndex = currentMenuIndex;
		currentMenuIndex = _cameraIndex;
	}

	/// <summary>
	/// Because currentMenuIndex is assigned before ChangeMenuCamera pushes, the target id ends up
	/// in both currentMenuIndex and backMenuIndex; the manager's quickMenuCamera runs after the
	/// normal switch.
	/// </summary>
	public void QuickChangeMenuCamera(int _cameraIndex){
		currentMenuIndex = _cameraIndex;
		ChangeMenuCamera (_cameraIndex,false);
		SingletonBehaviour<MainMenuCameraManager>.instance.quickMenuCamera (_cameraIndex);
	}

	/// <summary>
	/// Pops one entry and refills the oldest slot with MAIN, so repeated Back calls with no pushes
	/// land on the main menu after at most four steps. The exit event needs a non-empty name; the
	/// enter event is sent regardless.
	/// </summary>
	public void Back(){
		if (!string.IsNullOrEmpty(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName)) {
			SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent (SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".exit");
		}
		
		currentMenuIndex = backMenuIndex;
		backMenuIndex = backBackMenuIndex;
		backBackMenuIndex = backBackBackMenuIndex;
		backBackBackMenuIndex = (int)MenuCameras.MAIN;
		SingletonBehaviour<MainMenuCameraManager>.instance.Set_Current_MenuCamera_Id (currentMenuIndex);

		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent (SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".enter");
	}

	/// <summary>
	/// Saves each newly unlocked achievement by its index into ListOfAchievements, then clears the
	/// id list so the next Start does not save them again.
	/// </summary>
	public void checkAchievements()
	{
		bool onetime = false;
		foreach(int i in Achievements.ListOfNewAchievementsId)
		{
			Achievements.ListOfAchievements[i].save();
			Debug.Log("************************************NEW ACHIEVEMENT "+Achievements.ListOfAchievements[i].name);
			onetime = true;
		}
		Achievements.ListOfNewAchievementsId.Clear();
	}

    /// <summary>
    /// Unity calls this after a scene loads; the null check lets scenes without an offer object
    /// skip it.
    /// </summary>
    void OnLevelWasLoaded()
    {
		if(promotion && specialOfferNotify != null)
		{
			specialOfferNotify.SetActive (true);		
		}
    }

	public void LoadDefaultMenu()
	{
		QuickChangeMenuCamera ((int)MenuCameras.MAIN);
	}

	public void LoadNotificationCamera()
	{
		QuickChangeMenuCamera (CameraNotification.id);
	}

	/// <summary>
	/// Setting the instance in Awake makes it available to other objects' Start methods, including
	/// Notification, which calls back into this controller.
	/// </summary>
	private void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Waits three end-of-frame yields before asking the game service manager to authenticate.
	/// </summary>
	IEnumerator GSMWait()
	{
		int i = 0;
		while(i<3)
		{	i++;
			yield return new WaitForEndOfFrame();
		}
		SingletonBehaviour<GameServiceMgr>.instance.AuthenticateOnStart();
	}

	/// <summary>
	/// Achievements are saved before any screen is built; GameSettings.summary chooses the
	/// post-game sequence over the start sequence.
	/// </summary>
	void Start()
	{
		
		checkAchievements ();
		if(GameSettings.summary){
			ShowSummaryScreen();
		}
		else
		{
			ShowStartScreen();
		}
	}

	/// <summary>
	/// Notifications are shown in the order they are enqueued here, and the score summary is always
	/// enqueued last.
	/// </summary>
	void ShowSummaryScreen()
	{
		if(SingletonBehaviour<LicensePlatesManager>.instance.WaitForMainMenu)
			SingletonBehaviour<LicensePlatesManager>.instance.OnNewLicensePlatesAfterGameplay ();

		// A record notification needs more than one game played, a new score or speed record, and
		// a top leaderboard score above 1.
		if (GameSettings.totalGames > 1) {
            if (GameSettings.isScoreRecord || GameSettings.isSpeedRecord)
            {

				if (GameSettings.leaderBoard_score[0] > 1)//! 1st score
					SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.Records);
			}
        }
		// Queued whenever a rewarded video is ready, independent of the offer logic below.
		if (AdmobManager.instance.isAdmobRewardedVideoReady ())
		{
			SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForVideo);
		}

		bool skipOffers = false;
		// spawn common only after 20 games
        if (GameSettings.totalGames > 20) {
			// With adverts enabled, one summary in ten (on average) skips all offers.
			if (GameSettings.ShowAdverts && UnityEngine.Random.value < 0.1f) {
				skipOffers = true;
			}
			if(!skipOffers)
			{
				bool placed = false;
				// A quarter of summaries try the fanpage cash offer while either fanpage is
				// unliked and a video is ready: unconditionally the first time, then with a 33%
				// chance while the "fbshowed" counter is below 4. Because the counter only rises
				// when the offer is placed, this path places it at most four times.
				if(GameSettings.totalGames > 5 && UnityEngine.Random.value < 0.25f) {
					if ((GameSettings.ak_fanpage_liked == 0 || GameSettings.fo_fanpage_liked == 0))
					{
						if(PlayerPrefs.GetInt("fbshowed",0) == 0)
						{
							if (AdmobManager.instance.isAdmobRewardedVideoReady ())
							{
								SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForFacebook);
								placed = true;
							}
						}
						else if(PlayerPrefs.GetInt("fbshowed",0) < 4 && UnityEngine.Random.value < 0.33f)
						{
							if (AdmobManager.instance.isAdmobRewardedVideoReady ())
							{
								SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForFacebook);
								placed = true;
							}
						}
					}
				}
						
				if (placed)
				{
					PlayerPrefs.SetInt("fbshowed",PlayerPrefs.GetInt("fbshowed",0)+1);
				} 
				else if (GameSettings.totalGames > 40 && (GameSettings.number_of_games_played_from_startup - (spawnMoreGames * GameSettings.moreGamesShowed) == spawnMoreGames))
				{
						SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.MoreGames);
						GameSettings.moreGamesShowed += 1;
				} 
				else if (GameSettings.totalGames > 2 && GameSettings.watchedVideoForEarnCash < 4 && GameSettings.videosAnnuled < 4 && (GameSettings.watchedVideoForEarnCash < 4 && UnityEngine.Random.value < 0.5f) && AdmobManager.instance.isAdmobRewardedVideoReady())
				{
					SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForVideo);
					GameSettings.watchedVideoForEarnCash++;
				}
			}
		}
		
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.ScoreSummaryScreen);
		SingletonBehaviour<Notification>.instance.ShowNotifications();
	}

	/// <summary>
	/// The reward is granted immediately through RewardUser, before its screen is actually shown.
	/// </summary>
	void HpReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.HpReward);
		SingletonBehaviour<Notification>.instance.HpReward.GetComponent<RewardUser>().amount = amount;
		SingletonBehaviour<Notification>.instance.HpReward.GetComponent<RewardUser>().RewardPlayer();
	}

	void CashReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashReward);
		SingletonBehaviour<Notification>.instance.CashReward.GetComponent<RewardUser>().amount = amount;
		SingletonBehaviour<Notification>.instance.CashReward.GetComponent<RewardUser>().RewardPlayer();
	}
	
	/// <summary>
	/// Same pattern as HpReward, using the DailyBonus screen.
	/// </summary>
	void DailyCashReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.DailyBonus);
		SingletonBehaviour<Notification>.instance.DailyBonus.GetComponent<RewardUser>().amount = amount;
		SingletonBehaviour<Notification>.instance.DailyBonus.GetComponent<RewardUser>().RewardPlayer();
	}

	/// <summary>
	/// Grants cash before health and resets each counter, so a reward is granted only once even
	/// though Update calls this every frame. ShowNotifications runs only when something was
	/// granted, and the return value tells the caller whether that happened.
	/// </summary>
	bool CheckPushNotificationReward()
	{
		bool rewarded = false;
		if (pendingCashReward > 0) 
		{ 
			CashReward (pendingCashReward);
			pendingCashReward = 0;
			rewarded = true;
		}
		
		if (pendingHealthReward > 0) 
		{ 
			HpReward (pendingHealthReward);
			pendingHealthReward = 0;
			rewarded = true;
		}
		
		if (rewarded) 
		{
			SingletonBehaviour<Notification>.instance.ShowNotifications ();
		}

		return rewarded;
	}

	/// <summary>
	/// A pending push reward takes precedence and consumes both events, so no first-run or daily
	/// reward is added in the same pass. Later sessions give either the first-run bundle (1 HP, 250
	/// cash) or the 100-cash daily bonus. In the first session the first-run event is only
	/// consumed, with no reward.
	/// </summary>
	void ShowStartScreen()
	{
		SingleEvent firstRun = new SingleEvent("rwrdfinl", "7");
        SingleEventPerDay daily = new SingleEventPerDay("free_cash0");

		if (CheckPushNotificationReward())
		{
			firstRun.Consume();
			daily.Consume();
		}
		else 
		{
	        if (GameSettings.Number_of_sessions > 1)
	        {
	            if (firstRun.firstTime)
	            {
	                HpReward(1);
	                CashReward(250);
	                firstRun.Consume();
	                firstRun.Consume();
	                daily.Consume();
	            } 
	            else if (daily.Available) 
	            {
	                DailyCashReward(100);
	                firstRun.Consume();
	                daily.Consume();
	            }
	        }
	        else //New game
	        {
	            firstRun.Consume();
	        }
        }
        // If notifications are already running, Notification's IsInProgress guard turns this into
        // a no-op; with an empty queue, Dequeue returns straight to the default menu.
        SingletonBehaviour<Notification>.instance.ShowNotifications();

	}

	/// <summary>
	/// Polling lets rewards set on the static counters at any time be granted and shown in the next
	/// frame.
	/// </summary>
	void Update()
	{
		CheckPushNotificationReward();
	}
}
