/*
 * Drives the main menu with touches and waits, then checks which screens show, what PlayerPrefs
 * holds and which analytics events reach the captured output. Each test starts the game through
 * TestGame and sets up its case through GameSettings, PlayerPrefs or the Swrve listener. Results
 * are read from shown objects, on-screen text and the output log. Screen history, settings, daily
 * and first-run rewards, tips, achievements, remote resources and in-app messages each get their
 * own test.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ScreenButtonsChangeTheScreenAndBackWalksTheHistoryReportingEachScreen()
    {
        TestGame.StartMenu(1);
        TestGame.Touch("SettingsButton");
        Assert.True(TestGame.Shown("settings_screen"));
        Assert.False(TestGame.Shown("main_screen"));
        TestGame.Touch("TipsButton");
        Assert.True(TestGame.Shown("tips_screen"));
        // Back walks the history rather than jumping home: from tips it returns to settings, and a
        // second Back reaches main.
        TestGame.Touch("Back");
        Assert.True(TestGame.Shown("settings_screen"));
        Assert.False(TestGame.Shown("tips_screen"));
        TestGame.Touch("Back");
        Assert.True(TestGame.Shown("main_screen"));
        string log = TestGame.Output.ToString();
        Assert.Contains("[swrve] event ui.main_menu.settings.enter", log);
        Assert.Contains("[swrve] event ui.main_menu.tips.exit", log);
        // EndsWith instead of Contains proves the main enter event is the last thing logged after
        // walking back.
        Assert.EndsWith("[swrve] event ui.main_menu.main.enter" + Environment.NewLine, log);
    }

    [Fact]
    public void SettingsAreSavedAndMusicInTheMenuFollowsTheSwitch()
    {
        TestGame.StartMenu(1);
        // The starting values are read first, so each toggle can be checked as the opposite of
        // whatever was saved before.
        bool km = GameSettings.IsKM;
        int swipe = GameSettings.swipe;
        AudioSource music = GameObject.Find("SoundBackGround").GetComponent<AudioSource>();
        Assert.True(music.enabled && !music.mute);
        TestGame.Touch("SettingsButton");
        TestGame.Touch("SpeedUnitsButton");
        TestGame.Touch("ControlsButton");
        TestGame.Touch("MusicButton");
        // KM is stored as the inverse of the starting IsKM, and swipe as 1 - swipe; for example, 0
        // becomes 1 and the label switches to BUTTONS.
        Assert.Equal(km ? 0 : 1, PlayerPrefs.GetInt("KM"));
        Assert.Equal(1 - swipe, PlayerPrefs.GetInt("swipe"));
        Assert.Equal(swipe == 0 ? "CONTROLS:   SWIPE" : "CONTROLS:   BUTTONS", TestGame.Text("ControlsInfo"));
        // GetInt defaults to 1 here, so a missing key would read as music on; reading 0 proves the
        // switch wrote the off value.
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
        Assert.True(TestGame.Shown("MusicOff"));
        Assert.True(music.mute);
        TestGame.Touch("MusicButton");
        Assert.Equal(1, PlayerPrefs.GetInt("music", 1));
        Assert.False(music.mute);
    }

    [Fact]
    public void TheDailyBonusIsPaidOnceADayFromTheSecondSessionAndNextGoesBackToTheMenu()
    {
        TestGame.StartMenu(1);
        Assert.True(TestGame.Shown("main_screen"));
        int cash = GameSettings.Cash;
        // A session count of 2 set before reloading the menu is the case in which the daily bonus
        // of 100 is paid.
        GameSettings.Number_of_sessions = 2;
        Engine.LoadNow(LevelsManager.MainMenuName);
        TestGame.Wait(1);
        Assert.True(TestGame.Shown("daily_bonus"));
        Assert.Equal("100", TestGame.Text("Amount"));
        Assert.Equal(cash + 100, GameSettings.Cash);
        TestGame.Touch("Next");
        Assert.True(TestGame.Shown("main_screen"));
        // A third session stored straight in PlayerPrefs, followed by another reload, pays nothing
        // more, so cash stays at the start plus 100.
        PlayerPrefs.SetInt("number_of_sessions", 3);
        Engine.LoadNow(LevelsManager.MainMenuName);
        TestGame.Wait(1);
        Assert.True(TestGame.Shown("main_screen"));
        Assert.Equal(cash + 100, GameSettings.Cash);
    }

    [Fact]
    public void AReturningUserWithoutThisRewardGetsTheFirstRunBonusOnceInsteadOfTheDaily()
    {
        // This test waits 26 seconds after TestGame.Start instead of calling StartMenu, and only
        // then checks the reward screens.
        TestGame.Start();
        GameSettings.Number_of_sessions = 5;
        int cash = GameSettings.Cash;
        int health = GameSettings.health;
        TestGame.Wait(26);
        Assert.True(TestGame.Shown("hp_reward"));
        Assert.Equal(health + 1, GameSettings.health);
        TestGame.Touch("Next");
        Assert.True(TestGame.Shown("cash_reward"));
        Assert.Equal("250", TestGame.Text("Amount"));
        Assert.Equal(cash + 250, GameSettings.Cash);
        TestGame.Touch("Next");
        Assert.True(TestGame.Shown("main_screen"));
        // Reloading afterwards shows no reward, and cash stays at the start plus 250, so this
        // bonus is paid once and no daily bonus follows it.
        Engine.LoadNow(LevelsManager.MainMenuName);
        TestGame.Wait(1);
        Assert.True(TestGame.Shown("main_screen"));
        Assert.Equal(cash + 250, GameSettings.Cash);
    }

    [Fact]
    public void NextTipStepsThroughTheTipsAndReportsTheScreen()
    {
        TestGame.StartMenu(1);
        TestGame.Touch("TipsButton");
        Assert.True(TestGame.Shown("Tip1"));
        // From Tip1, two NextTip touches reach Tip3 and a third wraps back to Tip1; the clicked
        // event names screen 3, where that last touch happened.
        TestGame.Touch("NextTip");
        TestGame.Touch("NextTip");
        Assert.True(TestGame.Shown("Tip3"));
        TestGame.Touch("NextTip");
        Assert.True(TestGame.Shown("Tip1"));
        Assert.Contains("[swrve] event ui.main_menu.tips.screen_3.clicked", TestGame.Output.ToString());
    }

    [Fact]
    public void CashOfTenThousandReachesAnAchievementThatTheAchievementsScreenShows()
    {
        TestGame.StartMenu(1);
        // Saving with 10000 cash sets achievement11 to 1 in PlayerPrefs, while the list of new
        // achievements stays empty.
        GameSettings.Cash = 10000;
        GameSettings.Save();
        Assert.Equal(1, PlayerPrefs.GetInt("achievement11"));
        Assert.Empty(Achievements.ListOfNewAchievementsId);
        TestGame.Touch("AchievementsButton");
        // Opening the screen shows entry 11 reached and entry 12 not, with progress text starting
        // with 1/.
        Assert.True(Achievements.ListOfAchievements[11].reached);
        Assert.False(Achievements.ListOfAchievements[12].reached);
        Assert.StartsWith("1/", TestGame.Text("AchievementsProgress"));
    }

    [Fact]
    public void RemoteResourcesReachResourcesManagerAndCurrencyGainsAreReported()
    {
        TestGame.Start();
        // DontBuyFor is stored as DateTime.ToBinary text; four days back is enough to log the
        // not_buy_for_3_days event during startup.
        PlayerPrefs.SetString("DontBuyFor", DateTime.Now.AddDays(-4).ToBinary().ToString());
        GameSettings.Number_of_sessions = 1;
        TestGame.Wait(26);
        Assert.Contains("[swrve] event monetization.not_buy_for_3_days", TestGame.Output.ToString());
        // With no resources file read, FuelProperty is 4.5 and the Resources text shows it next to
        // DF 0.33.
        Assert.Equal(4.5f, ResourcesManager.FuelProperty);
        Assert.Equal("FP 4.5 DF 0.33", TestGame.Text("Resources"));
        string resources = System.IO.Path.GetTempFileName();
        // The SDK is pointed at a temp JSON file and the listener's Initialised flag is cleared so
        // resources are read again; FuelProperty still reads 4.5 after the high burning setting.
        System.IO.File.WriteAllText(resources, "{ \"fuel\": { \"Fuel_Burning\": \"high\" } }");
        SwrveComponent.Instance.resourcesFile = resources;
        UnityEngine.Object.FindObjectOfType<SWRVE_Resources_Listener>().Initialised = false;
        TestGame.Wait(0.1f);
        Assert.Equal(4.5f, ResourcesManager.FuelProperty);
        // Raising health by 2 logs a currency_given event with amount 2 and updates the Health
        // text.
        GameSettings.health += 2;
        Assert.Contains("[swrve] event monetization.currency_given.health {amount=2}", TestGame.Output.ToString());
        Assert.Equal(GameSettings.health.ToString(), TestGame.Text("Health"));
    }

    [Fact]
    public void AnInAppMessageStopsTouchesAndTimeUntilItIsDismissed()
    {
        TestGame.StartMenu(1);
        // While a message is shown, a SettingsButton touch leaves main_screen up and time scale
        // sits at 0; after OnDismiss the same touch works and time scale is back to 1.
        SwrveComponent.Instance.SDK.GlobalMessageListener.OnShow(new Swrve.Messaging.SwrveMessageFormat());
        TestGame.Touch("SettingsButton");
        Assert.True(TestGame.Shown("main_screen"));
        Assert.Equal(0f, Time.timeScale);
        SwrveComponent.Instance.SDK.GlobalMessageListener.OnDismiss(new Swrve.Messaging.SwrveMessageFormat());
        TestGame.Touch("SettingsButton");
        Assert.True(TestGame.Shown("settings_screen"));
        Assert.Equal(1f, Time.timeScale);
    }
}
