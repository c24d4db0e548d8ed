/*
 * Drives a Facebook share or like button through ready, loading, failed and finished states by
 * toggling groups of GameObjects, the icon status and the BoxCollider, and pays in-game cash once
 * the action succeeds. OnEnable picks the starting state from the share type, saved like flags or
 * a once-per-day lock. OnTouch switches to loading and sets processing. OnProcessingFinished ends
 * the flow, and on success ConsumeSuccess consumes the lock, grants the reward and saves. Because
 * processing lives on the component, re-enabling it while a request is pending restores the
 * loading state.
 */
using UnityEngine;
using Facebook.Unity;

public class FBButton : MenuButtonSWRVE
{
	public ShareTypes type;

	public GameObject[] OnProcessingFinishedStuff;
	public GameObject[] BeforeClickStuff;
	public GameObject[] OnLoadingStuff;
	public GameObject[] OnFaildStuff;
	public GameObject[] OnDisabledStuff;

	/// <summary>
	/// Set by OnTouch and cleared by OnProcessingFinished; OnEnable checks it before anything else.
	/// </summary>
	public bool processing;
	public FaceBookIcon icon;

	/// <summary>
	/// Created only for shareApplication in OnEnable and null for every other type, so
	/// ConsumeSuccess skips it for them.
	/// </summary>
	private SingleEventPerDay locker_DAY;
	private SingleEvent locker_LIFE;

	/// <summary>
	/// Every inspector array must be assigned, even if empty, because a null array throws here.
	/// </summary>
	void OnOff (GameObject[] objects, bool state)
	{
		foreach(GameObject go in objects){
			go.SetActive(state);
		}
	}
	public enum ShareTypes
	{
		shareNewScore,
		shareApplication,
		shareNewRecord,
		likeApplicationFanpage,
		likeAKFanpage,
		facebooklikepage
	}


	void OnEnable ()
	{

		// A pending request takes priority over the per-type setup below.
		if(processing)
		{
			OnLoading();
			return;
		}

		// The share-app reward is limited by the "share_app" day lock, so the button is offered
		// only while that lock reports Available.
		if(type==ShareTypes.shareApplication)
		{
			Debug.Log("shareApplication");
			locker_DAY = new SingleEventPerDay("share_app");
			if(locker_DAY.Available)
			{
				SetupButton();
			}
			else
			{
                OnDisabled();
			}
		}
		// A saved flag of 0 means not yet liked; any other value disables the button.
		if (type == ShareTypes.likeAKFanpage)
		{
			Debug.Log("likeApplicationFanpage");
			if(GameSettings.ak_fanpage_liked==0){
				SetupButton();
			}else{
				OnDisabled();
			}
		}

		if(type==ShareTypes.likeApplicationFanpage)
		{
			Debug.Log("likeApplicationFanpage");
            if (GameSettings.fo_fanpage_liked == 0)
            {
                SetupButton();
            }
            else
            {
                // Once the page is already liked, enabling the button opens the fan page directly
                // instead of offering a reward.
                OnDisabled();
                Application.OpenURL("https://www.facebook.com/example-game-page/");
            }
        }
		
		// shareNewScore and facebooklikepage only log here, so their objects keep the active state
		// the scene gave them.
		if(type==ShareTypes.shareNewScore)
		{
			Debug.Log("shareNewScore");
		}
		
		if(type==ShareTypes.facebooklikepage)
		{
			Debug.Log("facebooklikepage");
		}

		// A new record is always offered, with no lock or saved flag.
		if(type==ShareTypes.shareNewRecord)
		{
            SetupButton();
		}
	}
	/// <summary>
	/// Runs only after a successful request. It consumes any lock so the reward can't be claimed
	/// again in that period, then grants the type's reward. For example, shareNewRecord with score
	/// 1200 adds 1200 cash.
	/// </summary>
	private void ConsumeSuccess ()
	{
        if (locker_DAY != null)
        {
            locker_DAY.Consume();
        }
		if (locker_LIFE != null)
		{
			locker_LIFE.Consume();
		}

		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		switch(type)
		{
			case ShareTypes.shareApplication:
				GameSettings.Cash += 250;
				SingletonBehaviour<SWRVE_EventsManager>.instance.TellYourFriends();
				break;
			
			case ShareTypes.shareNewScore:
				SingletonBehaviour<SWRVE_EventsManager>.instance.FbShareScore();
				Application.OpenURL("https://www.facebook.com/example-game-page/");
				break;
			
			case ShareTypes.shareNewRecord:
				GameSettings.Cash += GameSettings.score;
				SingletonBehaviour<SWRVE_EventsManager>.instance.FbShareScore();
				Application.OpenURL("https://www.facebook.com/example-game-page/");
				break;
			
			case ShareTypes.likeApplicationFanpage:
                GameSettings.fo_fanpage_liked = 1;
				GameSettings.Cash += 250;
				SingletonBehaviour<SWRVE_EventsManager>.instance.BecomeAFan();
				Application.OpenURL("https://www.facebook.com/example-game-page/");
				break;
			
			case ShareTypes.likeAKFanpage:
				GameSettings.ak_fanpage_liked = 1;
				GameSettings.Cash += 250;
				Application.OpenURL("https://www.facebook.com/example-game-page/");
				break;
		}

		// Persists the cash and like flags written above.
		GameSettings.Save();
	}
	
	/// <summary>
	/// Turns every state group off, OnDisabledStuff included, and disables the collider so the
	/// button can't be pressed.
	/// </summary>
	private void OnDisabled ()
	{
		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		OnOff(OnDisabledStuff, false);
		OnOff(BeforeClickStuff, false);
		OnOff(OnLoadingStuff, false);
		OnOff(OnFaildStuff, false);
		OnOff(OnProcessingFinishedStuff, false);
		GetComponent<BoxCollider>().enabled = false;
	}

	private void SetupButton ()
	{
		icon.SetStatus(FaceBookIconBehaviourType.FACEBOOK_ICON);
		OnOff(BeforeClickStuff, true);
		OnOff(OnLoadingStuff, false);
		OnOff(OnFaildStuff, false);
		OnOff(OnProcessingFinishedStuff, false);
		GetComponent<BoxCollider>().enabled = true;
	}

	private void OnLoading ()
	{
		icon.SetStatus(FaceBookIconBehaviourType.LOADING);
		OnOff(BeforeClickStuff, false);
		OnOff(OnLoadingStuff, true);
		OnOff(OnFaildStuff, false);
		OnOff(OnProcessingFinishedStuff, false);
		GetComponent<BoxCollider>().enabled = false;
	}
	
	private void OnFaild ()
	{
		icon.SetStatus(FaceBookIconBehaviourType.CRASH);
		OnOff(BeforeClickStuff, false);
		OnOff(OnLoadingStuff, false);
		OnOff(OnFaildStuff, true);
		OnOff(OnProcessingFinishedStuff, false);
		GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// Clears processing before branching so a later OnEnable does not return to loading. Failure
	/// shows the failed group and grants nothing.
	/// </summary>
	private void OnProcessingFinished (bool success)
	{
		processing = false;
        Assignment(false);
        if (!success)
		{
			OnFaild();
			return;
		}

		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		ConsumeSuccess();
		OnOff(BeforeClickStuff, false);
		OnOff(OnLoadingStuff, false);
		OnOff(OnFaildStuff, false);
		OnOff(OnProcessingFinishedStuff, true);
		GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// The base handling runs first, then the loading visuals, and then processing is set, so a
	/// disable and re-enable mid-request comes back in loading.
	/// </summary>
	public override void OnTouch ()
	{
		base.OnTouch();
        OnLoading();
        processing=true;
        Assignment(true);
	}

    void Assignment(bool add)
    {
        if (add && type.ToString().StartsWith("share"))
            FB.ShareLink(new System.Uri("https://www.facebook.com/example-game-page/"), type.ToString(), GameSettings.score.ToString(), OnProcessingFinished);
        else if (add)
            FB.LikePage("https://www.facebook.com/example-game-page/", OnProcessingFinished);
    }
}
