/*
 * Turns game, store, video, tutorial and social actions into dotted analytics event names and
 * sends them to the Swrve SDK through the nested EventSender. EventSender prepends a category
 * prefix and records the last name sent. Update polls the SDK until it reports initialised, then
 * sets the static Inicialized flag, reports the no-purchase age and the current menu's enter
 * event, and from then on checks elapsed-time milestones each frame. Roadblock calls store their
 * name in the static last_roadblock, so later actions such as watching a video or buying gas are
 * reported under it. WatchVideoSpecifed stores a zone for OnVideo in the same way, and several
 * methods keep counters or first-time flags in PlayerPrefs and push user properties.
 */
using System.Collections.Generic;
using System;

using UnityEngine;
using ExtensionMethods;

public class SWRVE_EventsManager : SingletonBehaviour<SWRVE_EventsManager>
{

    /// <summary>
    /// Thresholds in seconds since startup, paired by index with times_to_string. Both lists must
    /// stay ascending and of equal length, because one iterator walks them.
    /// </summary>
    private List<int> times = new List<int> { 60, 120, 180, 240, 480, 600, 900 };
    /// <summary>
    /// Index of the next time milestone. It is static, so every instance shares it.
    /// </summary>
    public static int time_event_iterator = 0;

    /// <summary>
    /// Day thresholds for the no-purchase event, in ascending order; Send_Dont_Buy_For scans them
    /// from the end.
    /// </summary>
    private List<int> not_buy_days = new List<int> { 1, 3, 5, 7, 15, 30, 45, 60, 90 };


    private  List<string> times_to_string = new List<string>
    { "1mn", "2mn", "3mn", "4mn", "8mn", "10mn", "15mn" };

    /// <summary>
    /// Game-count thresholds, paired by index with their string forms.
    /// </summary>
    private List<int> totalGameplayTimes = new List<int> { 5, 10, 15, 25, 50, 100, 200, 500 };
    private List<string> totalGameplayTimesToString = new List<string>
    { "5", "10", "15", "25", "50", "100", "200","500"};



    private void SendTotalGameplayEvent() {
        // There is no break, so every threshold below the count is sent. For example, 12 total
        // games sends events for 10 and 5, while exactly 10 sends only 5.
        for (int i = totalGameplayTimes.Count - 1; i >= 0; i-- ) {
            if (GameSettings.totalGames > totalGameplayTimes[i]) {
                EventSender.NamedEvent.Send("total_gameplays", "more_than", totalGameplayTimesToString[i]);
            }
        }
    }

    /// <summary>
    /// LAST ROADBLOCK
    /// it's the last roadblock it could be out of gas, video_reward, crash, out_of_health
    /// </summary>
    public static string last_roadblock = "none";
    public static string last_video_try = "none";

    public void Send_Dont_Buy_For()
    {
        DateTime try_buy_time;
        // The stored string is parsed as a long and read with FromBinary, so a non-numeric value
        // makes Convert.ToInt64 throw. The default "0" is treated as now, which gives zero days
        // and no event.
        string time_binary = PlayerPrefs.GetString("DontBuyFor", "0");

        if (time_binary == "0")
        {
            try_buy_time = System.DateTime.Now;
        }
        else
        {
            
            try_buy_time = System.DateTime.FromBinary(System.Convert.ToInt64(time_binary));
        }

        // The cast truncates, so 1.9 days counts as 1.
        int days_not_buy = (int)(System.DateTime.Now - try_buy_time).TotalDays;

        for(int i = not_buy_days.Count -1; i >= 0; --i)
        { 
            // Scanning from the largest threshold and breaking sends only the biggest one
            // exceeded. For example, 20 days sends not_buy_for_15_days, and exactly 1 day sends
            // nothing because the comparison is strict.
            if(days_not_buy > not_buy_days[i])
            {
                EventSender.NamedEvent.Send("monetization", "not_buy_for_" + not_buy_days[i] + "_days");
                break;
            }
        }
    }


    public void SendInapTimeEvent()
    {
        // Sends at most one milestone per call, so if several have passed, successive frames catch
        // up one at a time. Once the iterator reaches the end of the list, nothing more is sent.
        if(time_event_iterator < times.Count && time_event_iterator < times_to_string.Count && Time.realtimeSinceStartup > times[time_event_iterator])
        {
            EventSender.NamedEvent.Send("time_event",
            "inapp_time", times_to_string[time_event_iterator]);
            time_event_iterator++;
        }
    }

    private void GameplayEvent(params string[] url)
    {
        EventSender.GameplayEvent.Send(url);
    }

    public void RoadBlock(params string[] url)
    {
        // With an empty prefix the parts are only joined with dots. RoadBlock("crash") stores
        // "crash" and sends "roadblock.crash".
        last_roadblock = EventSender.AddPrefix(string.Empty, url);

        EventSender.RoadBlockEvent.Send(last_roadblock);
    }

    public void ActionAfterRoadBlock(string name)
    {
        // Nothing is reported until some roadblock has been recorded. After Crash,
        // ActionAfterRoadBlock("video") sends roadblock.crash.video.
        if (last_roadblock != "none") {
            EventSender.RoadBlockEvent.Send(last_roadblock, name);
        }
    }

    public void LevelBegins()
    {
        Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.RETURNING_USER, PayloadsType.LEVEL_RESTARTED);

        // Sends gameplay.<mode>.level_<n>.begin with the returning-user and level-restarted
        // payload.
        EventSender.GameplayEvent.SendWithPayload(payload, LevelsManager.CurrentMode.ToString(), "level_"+ LevelsManager.currentLevelNumber.ToString(), "begin");

        if (LevelsManager.CurrentMode.ToString() == "career")
        {
            Debug.Log("Level Begin = " + LevelsManager.CurrentMode.ToString());
            Debug.Log("Alex - uncomment this");
        }


    }


    public void LevelEnds(bool succes = true)
    {
        string end_type = succes ? "success" : "failure";

        Dictionary<string, string> payload = new Dictionary<string, string>();

        // Sends one name that includes the star count and one that leaves it out, e.g.
        // gameplay.career.stars_3.level_5.success and gameplay.career.level_5.success.
        EventSender.GameplayEvent.Send(LevelsManager.CurrentMode.ToString(), "stars_" + GameSettings.lastStars.ToString(), "level_" + LevelsManager.currentLevelNumber.ToString(), end_type);
        EventSender.GameplayEvent.Send(LevelsManager.CurrentMode.ToString(), "level_" + LevelsManager.currentLevelNumber.ToString(), end_type);

    }

    
    public void OutOfGas()
    {
        // The assignment inside the argument both records out_of_gas as the current roadblock and
        // sends gameplay.out_of_gas. A later BuyGas then reports
        // roadblock.out_of_gas.buy_gas_soft.
        EventSender.GameplayEvent.Send(last_roadblock = "out_of_gas");
    }


    public void OutOfGasFirstTime()
    {
        EventSender.GameplayEvent.Send(last_roadblock = "out_of_gas_first_time");
    }

    public void OutOfHealth()
    {
        // Unlike OutOfHealthToContinue, this leaves last_roadblock unchanged.
        EventSender.GameplayEvent.Send("out_of_health");
    }

    public void OutOfHealthToContinue()
    {
        RoadBlock("out_of_health");
    }

    public void OutOfHealth_WhenPlayer_TryTo_Fix()
    {
        EventSender.GameplayEvent.Send("out_of_health_to_fix");
    }

    public void Crash()
    {
        RoadBlock("crash");
    }

    public void WatchVideo()
    {
        ActionAfterRoadBlock("video");
        UiEvent("watch_video");
    }

    public void WatchVideoSpecifed(string zone_name)
    {
        // Remembered so that OnVideo can report the outcome for the same zone.
        last_video_try = zone_name;

        string prefix = string.Empty;

        //if we are in game add prefix gameplay
        if (!LevelsManager.IsInMainMenu)
            prefix += LevelsManager.CurrentMode.ToString() + ".";

        // In a career level with zone gold this sends ui.gameplay.career.earn_gold.clicked,
        // because UiEvent adds the ui prefix and the area.
        UiEvent(prefix + "earn_" + zone_name + ".clicked");
    }


    public void OnVideo(bool status)
    {
        // No video attempt has been recorded, so there is no zone to report. last_video_try is not
        // cleared afterwards, so later results reuse the latest zone.
        if (last_video_try == "none")
            return;

        string prefix = string.Empty;

        //if we are in game add prefix gameplay
        if (!LevelsManager.IsInMainMenu)
            prefix += LevelsManager.CurrentMode.ToString() + ".";

        string etype = status ? "success" : "failure";
        UiEvent(prefix + "earn_" + last_video_try + "." + etype);
    }  

     
    public void BuyMysteryBox()
    {
        EventSender.UpsellEvent.Send("mysterybox", "buy_hard");
    }

    public void BuyPowerup(string name, bool hard)
    {
        EventSender.UpsellEvent.Send("powerup", name, "buy_" + (hard ? "hard" : "soft"));
    }

    public void EarnPowerup(string name)
    {
        EventSender.UpsellEvent.Send("powerup", name, "earn");
    }

    public void BuyGas()
    {
        ActionAfterRoadBlock("buy_gas_soft");
    }
    public void GetFirstFreeGas()
    {
		UiEvent("first_free_gas.clicked");
    }

    public void BuyHealth_HardCurrency(string productId)
    {
        // The roadblock event is sent only when both a roadblock and a last bought shop item are
        // recorded. The monetization and upsell events are sent regardless.
        if (last_roadblock != "none" && SingletonBehaviour<ShopController>.instance.last_bought_item != "none") {
            Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.LAST_BOUGHT_ITEM);

            EventSender.RoadBlockEvent.SendWithPayload(payload, last_roadblock, "buy_health_hard");
        }

        Dictionary<string, string> pay = PayloadsAssembler.SimplePayload("productId", productId);

        EventSender.MonetizationEvent.SendWithPayload(pay, "buy_health_hard");
        // Reported as upsell.powerup.health.buy_hard.
        SingletonBehaviour<SWRVE_EventsManager>.instance.BuyPowerup("health", true);
    }

    public void BuyGold()
    {
        ActionAfterRoadBlock("buy_gold");
    }
    public void BuyComboPack()
    {
        ActionAfterRoadBlock("buy_combo_pack");
    }
    public void RepairAfterRoadblock()
    {
        ActionAfterRoadBlock("repair");
    }

    private string area_in_game {
        get {
            // Used as the area part of store and UI event names.
            return LevelsManager.IsInMainMenu ? "main_menu" : "gameplay";
        }
    }

    public void EnterToStore(string store_name)
    {
        // Per-store entry counter kept in PlayerPrefs. It is incremented before the user property
        // is built, so the third entry reports 3.
        int t = PlayerPrefs.GetInt("storeentered" + store_name, 0);
        t++;
        PlayerPrefs.SetInt("storeentered" + store_name, t);


        // Four events cover the store by its own name and by the shared name some_store, each with
        // and without the area.
        EventSender.MonetizationEvent.Send("store", store_name, "enter");
        EventSender.MonetizationEvent.Send("store", "some_store", "enter");
        EventSender.MonetizationEvent.Send("store", area_in_game, store_name, "enter");
        EventSender.MonetizationEvent.Send("store", area_in_game, "some_store", "enter");

        UiEvent(store_name + ".enter");

        // The user property is pushed only while SWRVE_ON is set; the counter is stored either
        // way.
        if (DebugManager.SWRVE_ON)
        {
            Dictionary<string, string> payload = new Dictionary<string, string>();
            payload.Add("number_of_times_entered_to_store_" + store_name, t.ToString());
            SwrveComponent.Instance.SDK.UserUpdate(payload);
        }
    }
    public void ExitFromStore(string store_name)
    {
        EventSender.MonetizationEvent.Send("store", store_name, "exit");
        EventSender.MonetizationEvent.Send("store", "some_store", "exit");
        EventSender.MonetizationEvent.Send("store", area_in_game, store_name, "exit");
        EventSender.MonetizationEvent.Send("store", area_in_game, "some_store", "exit");

        UiEvent(store_name + ".exit");
    }
    public void ItemViewedInStore(string item_name)
    {
        Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.RETURNING_USER);
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", "viewed", item_name);

    }
    public void StartPurchase(string item_name)
    {
        Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.RETURNING_USER);
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", "start_purchase", item_name);
        // AddRange changes the same dictionary after the first send, so the second event carries
        // both the returning-user keys and productId.
        payload.AddRange(PayloadsAssembler.SimplePayload("productId", item_name));
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", "start_purchase_something");

    }

    public string CurrentStoreName
    {
        get
        {
            // The gold store wins if both flags are set. With neither flag set, the name falls
            // back to offer.
            if (MorePacks.ShopGoldOn)
                return area_in_game + ".gold_store";
            if (MorePacks.ShopHealthOn)
                return area_in_game + ".health_store";
            
            return area_in_game + ".offer";
        }
    }
    public void CompletePurchase(string item_name)
    {
        Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.RETURNING_USER);
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", "complete_purchase", item_name);
        payload.AddRange(PayloadsAssembler.SimplePayload("productId", item_name));
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", "buy_something");
        // The third event uses CurrentStoreName, e.g.
        // monetization.store.gameplay.gold_store.buy_something.
        EventSender.MonetizationEvent.SendWithPayload(payload, "store", CurrentStoreName, "buy_something");


        Dictionary<string, string> utats = new Dictionary<string, string>();
        // The last-purchase time is refreshed on every purchase. The first-purchase snapshot below
        // is added only once per item, guarded by the PlayerPrefs flag item_name + "_ft".
        utats.Add("last_time_when_purchased_" + item_name, SingletonBehaviour<TimeManager>.instance.TotalTimeSpendedInInapp.ToString());

        if (PlayerPrefs.GetInt(item_name + "_ft", 0) == 0){
            PlayerPrefs.SetInt(item_name + "_ft", 1);
            utats.Add("first_time_when_first_purchased_" + item_name, SingletonBehaviour<TimeManager>.instance.TotalTimeSpendedInInapp.ToString());
            utats.Add("career_level_when_first_purchased_" + item_name, LevelsManager.ModeStat.Career.TopReachedLevel.ToString());
            utats.Add("endless_level_when_first_level_purchased_" + item_name, LevelsManager.ModeStat.Endless.TopReachedLevel.ToString());
            utats.Add("gold_when_first_purchased_" + item_name, GameSettings.Cash.ToString());
            utats.Add("number_of_sessions_when_first_purcahsed" + item_name, GameSettings.Number_of_sessions.ToString());
        }

        

        SwrveComponent.Instance.SDK.UserUpdate(utats);
    }

    public void Tutorial(int step)
    {
        Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.RETURNING_USER);
        // Only steps 0, 1 and 2 produce an event; any other value sends nothing.
        if (step == 0)
            EventSender.TutorialEvent.SendWithPayload(payload, "start");
        if (step == 1)
            EventSender.TutorialEvent.SendWithPayload(payload, "middle_step");
        if (step == 2)
            EventSender.TutorialEvent.SendWithPayload(payload, "end");
    }

    public void SimpleEvent(string eventName)
    {
        EventSender.NamedEvent.Send(eventName);
    }

    public void Exit()
    {
        // lastEventSended holds the full name of the most recent event, so the exit event reports
        // the event sent just before it.
        UiEventWithPayload(PayloadsAssembler.SimplePayload("last_event", EventSender.lastEventSended), "exit_from_application");
    }

    public void UiEvent(string eventName)
    {
        // UI events raised before the SDK is initialised, or with an empty name, are dropped.
        // UiEventWithPayload has no such check.
        if (!Inicialized)
            return;

        if (string.IsNullOrEmpty(eventName)) return;

        EventSender.UserInterfaceEvent.Send(area_in_game, eventName);
    }

    public void UiEventWithPayload(Dictionary<string, string> payload, string eventName)
    {
        EventSender.UserInterfaceEvent.SendWithPayload(payload, area_in_game, eventName);
    }

    public void CrossPromotion(string area)
    {
        // This event has no area part and is sent as ui.cross_promo.<area>.
        EventSender.UserInterfaceEvent.Send("cross_promo", area);
    }

    public void FbShareScore()
    {
        Dictionary<string, string> keys = new Dictionary<string, string>();
        // The last-session property is refreshed on every share, while the first-session one is
        // written once, guarded by a PlayerPrefs flag. TellYourFriends and BecomeAFan follow the
        // same pattern.
        keys.Add("last_session_when_facebook.share_score", GameSettings.Number_of_sessions.ToString());

        if (PlayerPrefs.GetInt("share_score_ft", 0) == 0){
            PlayerPrefs.SetInt("share_score_ft", 1);
            keys.Add("session_when_first_facebook.share_score", GameSettings.Number_of_sessions.ToString());
        }

        if(DebugManager.SWRVE_ON)
        SwrveComponent.Instance.SDK.UserUpdate(keys);
        EventSender.SocialEvent.Send("facebook", "share_score");
    }

    public void TellYourFriends()
    {
        Dictionary<string, string> keys = new Dictionary<string, string>();
        keys.Add("last_session_when_facebook.tell_your_friends", GameSettings.Number_of_sessions.ToString());

        if (PlayerPrefs.GetInt("tell_your_friends_ft", 0) == 0){
            PlayerPrefs.SetInt("tell_your_friends_ft", 1);
            keys.Add("session_when_first_facebook.tell_your_friends", GameSettings.Number_of_sessions.ToString());
        }

        if(DebugManager.SWRVE_ON)
        SwrveComponent.Instance.SDK.UserUpdate(keys);
        EventSender.SocialEvent.Send("facebook", "tell_your_friends");
    }

    public void BecomeAFan()
    {
        Dictionary<string, string> keys = new Dictionary<string, string>();
        keys.Add("last_session_when_facebook.become_a_fan", GameSettings.Number_of_sessions.ToString());

        if (PlayerPrefs.GetInt("become_a_fan_ft", 0) == 0){
            PlayerPrefs.SetInt("become_a_fan_ft", 1);
            keys.Add("session_when_first_facebook.become_a_fan", GameSettings.Number_of_sessions.ToString());
        }

        if(DebugManager.SWRVE_ON)
        SwrveComponent.Instance.SDK.UserUpdate(keys);
        EventSender.SocialEvent.Send("facebook", "become_a_fan");
    }

    public void Music(bool on)
    {
        // Sends ui.music.turn_on or ui.music.turn_off with no area part. Vibration and Controls do
        // the same for vibration and swipe.
        if (on)
            EventSender.UserInterfaceEvent.Send("music", "turn_on");
        else
            EventSender.UserInterfaceEvent.Send("music", "turn_off");
    }

    public void Vibration(bool on)
    {
        if (on)
            EventSender.UserInterfaceEvent.Send("vibration", "turn_on");
        else
            EventSender.UserInterfaceEvent.Send("vibration", "turn_off");
    }

    public void Controls(bool on)
    {
        if (on)
            EventSender.UserInterfaceEvent.Send("swipe", "turn_on");
        else
            EventSender.UserInterfaceEvent.Send("swipe", "turn_off");
    }
    
    /// <summary>
    /// Static flag shared with UiEvent. It is set once, when the SDK first reports that it is
    /// initialised.
    /// </summary>
    public static bool Inicialized = false;
    void Update()
    {
        if (!Inicialized)
        {
            if (SwrveComponent.Instance.SDK.Initialised)
            {
                // Set before the calls below, because UiEvent drops events while the flag is
                // false.
                Inicialized = true;
                Send_Dont_Buy_For();

                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".enter");
			        
            }
        }
        else
        {
        	// Milestone checks start only after initialisation and then run every frame.
        	SendInapTimeEvent();
        }
    }


    void OnLevelWasLoaded(int level)
    {
        if (Inicialized)
        {
            // Runs on each scene load after initialisation, so the same total-gameplay thresholds
            // are sent again on every load.
            SendTotalGameplayEvent();
        }
    }



 
    public class EventSender
    {
        /// <summary>
        /// Private constructors limit the senders to the static instances below.
        /// </summary>
        private EventSender() { }
        private EventSender(string _prefix) { prefix = _prefix; }
        private EventSender(string _prefix, EventSender _PrefixSender) { prefix = _prefix; PrefixSender = _PrefixSender; }

        public static string lastEventSended = string.Empty;
        /// <summary>
        /// NamedEvent has an empty prefix, so its parts are sent as given. For example,
        /// Send("monetization", "not_buy_for_15_days") gives monetization.not_buy_for_15_days.
        /// </summary>
        public static EventSender NamedEvent = new EventSender(string.Empty);
        public static EventSender GameplayEvent = new EventSender("gameplay");
        public static EventSender RoadBlockEvent = new EventSender("roadblock");
        public static EventSender MonetizationEvent = new EventSender("monetization");
        public static EventSender UserInterfaceEvent = new EventSender("ui");
        public static EventSender TutorialEvent = new EventSender("tutorial");
        public static EventSender SocialEvent = new EventSender("social");
        public static EventSender UpsellEvent = new EventSender("upsell");

        private string prefix;
        /// <summary>
        /// Optional parent sender: when set, this sender's prefixed name is passed to it for a
        /// further prefix. None of the instances declared here sets one, so they all send directly.
        /// </summary>
        private EventSender PrefixSender;

        public static string AddPrefix(string _prefix, string[] url)
        {
            // AddPrefix("ui", ["gameplay", "gold.enter"]) gives ui.gameplay.gold.enter. An empty
            // prefix adds no leading dot, and an empty url array returns the prefix alone.
            string final_url = _prefix;
            if (url.Length > 0)
            {
                if (final_url != string.Empty)
                {
                    final_url += ".";
                }
                final_url += url[0];
            }

            for (int i = 1; i < url.Length; i++)
            {
                final_url += "." + url[i];
            }

            return final_url;
        }

        private void SendArray(Dictionary<string, string> payload, string[] url)
        {
            string send_url = AddPrefix(prefix, url);
            // Recorded before sending, so it changes even when SWRVE_ON is off and only the log
            // runs.
            lastEventSended = send_url;

            if (PrefixSender != null)
            {
                PrefixSender.SendWithPayload(payload, send_url);
            }
            else if (payload != null)
            {
                // The SDK call is skipped while SWRVE_ON is off, but the event name and payload
                // are still logged.
                if(DebugManager.SWRVE_ON)
                SwrveComponent.Instance.SDK.NamedEvent(send_url, payload);

                Debug.Log("SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_" + send_url);
                string payload_report = string.Empty;
                foreach (string key in payload.Keys)
                {
                    // Entries are concatenated with no separator between them.
                    payload_report += "key: " + key + " v: " + payload[key];
                }
                Debug.Log(payload_report);
            }
            else
            {
                if (DebugManager.SWRVE_ON)
                SwrveComponent.Instance.SDK.NamedEvent(send_url, null);


                Debug.Log("SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_" + send_url);
            }
        }

        private void SendArray(string[] url)
        {
            string send_url = AddPrefix(prefix, url);
            lastEventSended = send_url;

            if (PrefixSender != null)
            {
                PrefixSender.Send(send_url);
            }
            else
            {
                if (DebugManager.SWRVE_ON)
                SwrveComponent.Instance.SDK.NamedEvent(send_url, null);


                Debug.Log("SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_SWRVE_" + send_url);
            }
        }

        public void SendWithPayload(Dictionary<string, string> payload, params string[] url)
        {
            if (PrefixSender != null)
            {
                PrefixSender.SendWithPayload(payload, AddPrefix(prefix, url));

            }
            else
            {
                // A null payload reaches the branch of SendArray that sends without one.
                SendArray(payload, url);
            }

        }

        public void Send(params string[] url)
        {
            if (PrefixSender != null)
            {
                PrefixSender.Send(AddPrefix(prefix, url));

            }
            else
            {
                SendArray(url);
            }

        }
    }

    public enum ExtraArea
    {
        none,
        enhance_your_car
    }

    public enum UiInterfaceSufix
    {
        Enter,
        Exit,
        Clicked,
        Unlocked
    }




}
