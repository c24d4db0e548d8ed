/*
 * Plays full runs through TestRun and checks the car, road, controls, nitro, fuel, pause, damage
 * and save me. It also checks the end-of-run summary, score and speed records, the rating screen
 * and the debug buttons. Setup goes through GameSettings and PlayerPrefs, either before
 * TestRun.Play or right after TestRun.Start. Results come from the player, HUD text and shown
 * objects after waits in game time. Time.timeScale is checked wherever a screen stops the game: 0
 * while it is up, 1 after.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests
{
    static PlayerManager Player
    {
        get { return TestRun.Player; }
    }

    [Fact]
    public void PlayDrivesTheChosenCarWithItsPartsOnARoadLaidAheadAndTakenAwayBehind()
    {
        TestRun.Menu(1);
        // Car 2 with paint 1, rims 2 and front spoiler 1 is saved before Play. The spawned car
        // must carry those parts: label CAR 3, Black material, a Rims2 clone on Wheel0 and only
        // FrontSpoiler1 active.
        GameSettings.carPrefab = 2;
        PlayerPrefs.SetInt("CurrentCar", 2);
        GameSettings.saveCarpaint(2, 1);
        GameSettings.saveRims(2, 2);
        GameSettings.saveFrontSpoiler(2, 1);
        TestRun.Play();
        GameObject car = Player.player;
        Assert.Equal("CAR 3", car.transform.Find("Body").GetComponent<TextMesh>().text);
        Assert.Equal("Black", car.transform.Find("Body").GetComponent<Renderer>().material.name);
        Assert.Equal("Rims2(Clone)", car.transform.Find("Wheel0").GetChild(0).name);
        Assert.True(car.transform.Find("FrontSpoiler1").gameObject.activeSelf);
        Assert.False(car.transform.Find("FrontSpoiler0").gameObject.activeSelf);
        // After 8 seconds the current road node has moved more than 100 forward, and the car is 0
        // to 240 ahead of it.
        float node = WorldManager.instance.currentNode.transform.position.z;
        TestGame.Wait(8);
        float z = car.transform.position.z;
        Assert.True(WorldManager.instance.currentNode.transform.position.z > node + 100);
        Assert.InRange(z - WorldManager.instance.currentNode.transform.position.z, 0, 240);
        Assert.InRange(car.transform.position.y, -0.1f, 0.5f);
        RaycastHit hit;
        // Ground exists 150 ahead of the car but not 260 behind it, so road is laid ahead and
        // removed behind.
        Assert.True(Physics.Raycast(car.transform.position + Vector3.forward * 150 + Vector3.up, Vector3.down, out hit, 5));
        Assert.False(Physics.Raycast(car.transform.position + Vector3.back * 260 + Vector3.up, Vector3.down, out hit, 5));
        // A WheelPhysics on an empty child of a child of the car must rotate that child within
        // half a second.
        Transform axle = new GameObject("Axle").transform;
        axle.SetParent(car.transform, false);
        Transform wheel = new GameObject("Wheel").transform;
        wheel.SetParent(axle, false);
        wheel.gameObject.AddComponent<WheelPhysics>();
        TestGame.Wait(0.5f);
        Assert.NotEqual(0f, wheel.localRotation.x);
        Assert.Equal(50f, GameplayCameraManager.instance.fov);
    }

    [Fact]
    public void SwipesChangeLaneSpeedRisesOnTheHudAndSpeedMarksRaiseTheMultiplierAndStars()
    {
        TestRun.Start(1);
        Assert.False(TestGame.Shown("Left"));
        // A right swipe ends in lane 3, within 0.2 of its x; XToTrack maps a point 0.1 left of
        // lane 3's x back to 3.
        Input.Swipe(Vector2.right);
        TestGame.Wait(1);
        Assert.Equal(3, Player.carMovement.track);
        Assert.Equal(3, CarMovement.XToTrack(CarMovement.TrackToX(3) - 0.1f));
        Assert.InRange(Player.player.transform.position.x, CarMovement.TrackToX(3) - 0.2f, CarMovement.TrackToX(3) + 0.2f);
        float speed = Player.Speed;
        TestGame.Wait(1);
        Assert.True(Player.Speed > speed);
        float v = Player.player.GetComponent<Rigidbody>().velocity.z;
        // The Speed text must be within 2 of the rigidbody's z velocity converted with
        // returnSpeedInUnits, and the unit label matches UnitString.
        Assert.InRange(float.Parse(TestGame.Text("Speed")), (int)GameSettings.returnSpeedInUnits(v) - 2, (int)GameSettings.returnSpeedInUnits(v) + 2);
        Assert.Equal(GameSettings.UnitString(), TestGame.Text("SpeedUnit"));
        // Speed 90 gives multiplier 3, lastStars 2 and StarsHardness lastStar 1 within 0.1
        // seconds, and the HUD shows the gold multiplier.
        Player.Speed = 90;
        TestGame.Wait(0.1f);
        Assert.Equal(3, PlayerManager.Score.Multiplier);
        Assert.Equal(2, GameSettings.lastStars);
        Assert.Equal(1, SingletonBehaviour<StarsHardness>.instance.lastStar);
        Assert.Equal("gold multiplier: x" + PlayerManager.Score.ChestMultiplier, TestGame.Text("Multiplier"));
    }

    [Fact]
    public void ButtonsChangeLaneWithinTheRoadAndSwapWhileControlsAreInverted()
    {
        TestRun.Start(0);
        // Four Right touches stop at lane 4 and seven Left touches stop at lane -1, so extra
        // touches past either end do nothing.
        for (int i = 0; i < 4; i++)
            TestGame.Touch("Right");
        Assert.Equal(4, Player.carMovement.track);
        for (int i = 0; i < 7; i++)
            TestGame.Touch("Left");
        Assert.Equal(-1, Player.carMovement.track);
        // With controls inverted, one Left moves the car right from -1 to 0, where it settles
        // after controls are restored.
        ButtonsControl.inverseControl = true;
        TestGame.Touch("Left");
        ButtonsControl.inverseControl = false;
        TestGame.Wait(1);
        Assert.Equal(0, Player.carMovement.track);
        Assert.InRange(Player.player.transform.position.x, CarMovement.TrackToX(0) - 0.2f, CarMovement.TrackToX(0) + 0.2f);
    }

    [Fact]
    public void SwipeUpFiresNitroThatBurnsDownUntilEmptyAndSwipeDownEndsIt()
    {
        TestRun.Menu(1);
        // Five nitro are set before Play. A swipe up sets turbo to turboStrength, burns about 2
        // nitro in a second (2.5 to 3.5 left) and pushes velocity above 1.5 × Speed.
        GameSettings.nitro = 5;
        TestRun.Play();
        Assert.Equal(5f, Player.Nitro.getNitro());
        Input.Swipe(Vector2.up);
        TestGame.Wait(1);
        Assert.Equal(Player.carMovement.turboStrength, Player.carMovement.turbo);
        Assert.InRange(Player.Nitro.getNitro(), 2.5f, 3.5f);
        Assert.True(Player.player.GetComponent<Rigidbody>().velocity.z > Player.Speed * 1.5f);
        // A swipe down ends turbo and nitro then stays put; a second swipe up burns the rest
        // within 3 seconds, and turbo drops back to 1 with the HUD at 0.
        Input.Swipe(new Vector2(0, -1));
        TestGame.Wait(0.5f);
        Assert.Equal(1f, Player.carMovement.turbo);
        float left = Player.Nitro.getNitro();
        TestGame.Wait(1);
        Assert.Equal(left, Player.Nitro.getNitro());
        Input.Swipe(Vector2.up);
        TestGame.Wait(3);
        Assert.Equal(0f, Player.Nitro.getNitro());
        Assert.Equal(1f, Player.carMovement.turbo);
        Assert.Equal("0", TestGame.Text("Nitro"));
    }

    [Fact]
    public void WhenFuelRunsOutTheFirstRefillIsFreeAndTheRunGoesOn()
    {
        TestRun.Start(1);
        // firstTimeGass 1 with an almost empty tank gives the free-refill screen at time scale 0.
        // FillGas fills the tank to at least 0.99, and the car then covers more than 20 in a
        // second.
        PlayerPrefs.SetInt("firstTimeGass", 1);
        GameSettings.gas = 0.0001f;
        TestGame.Wait(0.5f);
        Assert.True(TestGame.Shown("first_time_gas"));
        Assert.Equal(0f, Time.timeScale);
        TestGame.Touch("FillGas");
        Assert.InRange(GameSettings.gas, 0.99f, 1);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(TestGame.Shown("HUD"));
        float z = Player.player.transform.position.z;
        TestGame.Wait(1);
        Assert.True(Player.player.transform.position.z > z + 20);
    }

    [Fact]
    public void LaterRefillsCost500CoinsOrOfferTheWaitAndMoreGoldWithout()
    {
        TestRun.Start(1);
        // With the first refill used, a fresh timer and 100 cash, fill_tank shows a free-fuel
        // countdown of 595 to 600 seconds. The countdown drops about 2 in 2 seconds and is shown
        // as 09:5 followed by one more digit.
        PlayerPrefs.SetInt("firstTimeGass", 0);
        PlayerPrefs.SetInt("restartedTimerFroGas", 0);
        GameSettings.Cash = 100;
        GameSettings.gas = 0.0001f;
        TestGame.Wait(0.5f);
        Assert.True(TestGame.Shown("fill_tank"));
        TimeCount wait = GameObject.Find("FreeFuelIn").GetComponent<TimeCount>();
        Assert.InRange(wait.timeToEnd, 595, 600);
        float left = wait.timeToEnd;
        TestGame.Wait(2);
        Assert.InRange(wait.timeToEnd, left - 2.1f, left - 1.9f);
        Assert.StartsWith("09:5", TestGame.Text("FreeFuelIn"));
        // 100 cash is not enough: FillGas opens need_more_gold and gas stays 0. With 600 cash the
        // refill costs 500, leaving 100.
        TestGame.Touch("FillGas");
        Assert.True(TestGame.Shown("need_more_gold"));
        Assert.Equal(0f, GameSettings.gas);
        TestGame.Touch("Back");
        Assert.True(TestGame.Shown("fill_tank"));
        GameSettings.Cash = 600;
        TestGame.Touch("FillGas");
        Assert.Equal(100, GameSettings.Cash);
        Assert.InRange(GameSettings.gas, 0.99f, 1);
        Assert.Equal(1f, Time.timeScale);
        // lastTimeForGas is set 300 seconds back in DateTime binary form; the gauge must then sit
        // within one degree of Euler(90, 90, 0).
        PlayerPrefs.SetString("lastTimeForGas", System.DateTime.Now.AddSeconds(-300).ToBinary().ToString());
        TestGame.Wait(0.1f);
        Assert.InRange(Quaternion.Angle(Quaternion.Euler(90, 90, 0), GameObject.Find("GasGauge").transform.localRotation), 0, 1);
    }

    [Fact]
    public void PauseStopsTheGameContinueResumesAndKeyPSlowsTime()
    {
        TestRun.Start(1);
        // Runs twice, so pausing again after Continue works too; while paused the car does not
        // move in a whole second.
        for (int i = 0; i < 2; i++)
        {
            TestGame.Touch("Pause");
            Assert.True(TestGame.Shown("pause_menu"));
            Assert.Equal(0f, Time.timeScale);
            float z = Player.player.transform.position.z;
            TestGame.Wait(1);
            Assert.Equal(z, Player.player.transform.position.z);
            TestGame.Touch("Continue");
            Assert.False(TestGame.Shown("pause_menu"));
            Assert.Equal(1f, Time.timeScale);
        }
        // Key P sets time scale to 0.1 rather than pausing.
        Input.PressKey(KeyCode.P);
        TestGame.Wait(0.1f);
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void HitsDamageTheCarAWreckOpensSaveMeAndAHealthPackRepairsIt()
    {
        TestRun.Start(1);
        // One health pack and a truck 30 ahead in lane 2, turned to face the car, wreck it at
        // damage 1. Save me opens with Repair and counts one use.
        GameSettings.health = 1;
        GameObject truck = TestRun.Truck(2, 30, 0);
        truck.transform.rotation = Quaternion.Euler(0, 180, 0);
        TestGame.Wait(2);
        Object.Destroy(truck);
        Assert.Equal(1f, Player.damage);
        Assert.True(TestGame.Shown("save_me"));
        Assert.True(TestGame.Shown("Repair"));
        Assert.False(TestGame.Shown("NoHealthPanel"));
        Assert.Equal(1, Player.number_of_saveMeUsed);
        // Repair spends the pack, and 2 seconds later the car is alive with damage 0 and the HUD
        // back.
        TestGame.Touch("Repair");
        Assert.Equal(0, GameSettings.health);
        TestGame.Wait(2);
        Assert.True(Player.IsAlive);
        Assert.False(Player.killed);
        Assert.Equal(0f, Player.damage);
        Assert.True(TestGame.Shown("HUD"));
        // Damage 0.5 shows HeavyDamage. Damage 2 opens save me a second time, now with the
        // no-health panel instead of Repair.
        Player.damage = 0.5f;
        TestGame.Wait(0.1f);
        Assert.True(TestGame.Shown("HeavyDamage"));
        Player.damage = 2;
        TestGame.Wait(0.1f);
        Assert.Equal(2, Player.number_of_saveMeUsed);
        Assert.True(TestGame.Shown("NoHealthPanel"));
        Assert.False(TestGame.Shown("Repair"));
    }

    [Fact]
    public void ARearHitDamagesAndPushesBackWithoutAWreck()
    {
        TestRun.Start(1);
        // A truck 40 ahead at 25 is caught from behind. The loop waits up to 6 seconds in 0.05
        // second steps for the first damage, which must equal RearTruckHitDamage, with the car
        // slowed but alive.
        TestRun.Truck(2, 40, 25);
        float damage = 0;
        for (int i = 0; i < 120 && damage == 0; i++)
        {
            TestGame.Wait(0.05f);
            damage = Player.damage;
        }
        Assert.Equal(Player.carCollisions.RearTruckHitDamage, damage, 3);
        Assert.True(Player.player.GetComponent<Rigidbody>().velocity.z < Player.Speed - 1);
        Assert.True(Player.IsAlive);
    }

    [Fact]
    public void ExitSavesTheRunOnceAndTheMenuShowsTheSummary()
    {
        TestRun.Start(1);
        int games = GameSettings.totalGames;
        int cash = GameSettings.Cash;
        // Five chest points are added and mob generation is turned on before Exit; a second in the
        // main menu afterwards must log no new engine errors.
        PlayerManager.Score.AddChestScore(5);
        int score = PlayerManager.Score.value;
        MobManager.instance.generationOn = true;
        TestGame.Touch("Pause");
        TestGame.Touch("Exit");
        Assert.Equal(LevelsManager.MainMenuName, Application.loadedLevelName);
        int errors = Engine.Errors;
        TestGame.Wait(1);
        Assert.Equal(errors, Engine.Errors);
        // The run is saved once: totalGames rises by one both in memory and in PlayerPrefs, and
        // the run score is added to cash.
        Assert.Equal(games + 1, GameSettings.totalGames);
        Assert.Equal(games + 1, PlayerPrefs.GetInt("totalGames"));
        Assert.Equal(cash + score, GameSettings.Cash);
        Assert.Equal(score, GameSettings.score);
        Assert.True(GameSettings.summary);
        // Next is touched until the score summary shows, which then displays the run score and the
        // top leaderboard entry.
        while (!TestGame.Shown("score_summary"))
            TestGame.Touch("Next");
        Assert.Equal(score.ToString(), TestGame.Text("RunScore"));
        Assert.Equal(GameSettings.leaderBoard_score[0].ToString(), TestGame.Text("TopScore1"));
        // No exit notification event is logged, and the menu camera's floatingLerp is 0.
        Assert.DoesNotContain("notification.exit", TestGame.Output.ToString());
        Assert.Equal(0f, SingletonBehaviour<MainMenuCameraManager>.instance.floatingLerp);
    }

    [Fact]
    public void OnlyANewBestEntersTheTopFiveAndSetsTheRecordFlags()
    {
        TestGame.Start();
        // The top five is seeded as 50, 40, 30, 20, 10, with a speed record of 60.
        for (int i = 0; i < 5; i++)
            PlayerPrefs.SetInt("leaderBoard_score" + i, 50 - 10 * i);
        PlayerPrefs.SetFloat("speedRecord", 60);
        // 45 would rank second but returns 0 and is not kept. After 70, the list is 70, 50, 40,
        // 30, 20: the 10 drops out and the saved entries shift, so leaderBoard_score2 reads 40.
        Assert.Equal(0, GameSettings.NewScore(45));
        Assert.False(GameSettings.isScoreRecord);
        Assert.Equal(1, GameSettings.NewScore(70));
        Assert.True(GameSettings.isScoreRecord);
        Assert.Equal(new int[] { 70, 50, 40, 30, 20 }, GameSettings.leaderBoard_score);
        Assert.Equal(40, PlayerPrefs.GetInt("leaderBoard_score2"));
        // Speed 50 is under the record of 60 and returns 0; speed 61 returns 1, sets the flag and
        // saves 61.
        GameSettings.speed = 50;
        Assert.Equal(0, GameSettings.NewSpeed());
        Assert.False(GameSettings.isSpeedRecord);
        GameSettings.speed = 61;
        Assert.Equal(1, GameSettings.NewSpeed());
        Assert.True(GameSettings.isSpeedRecord);
        Assert.Equal(61f, PlayerPrefs.GetFloat("speedRecord", 0));
    }

    [Fact]
    public void TheRatingScreenPausesItsStarsOpenTheStorePageAndLaterGoesToTheMenu()
    {
        TestRun.Start(1);
        // debug_mode is on only around the ShowRateMe call, which opens rate_me and stops time.
        SingletonBehaviour<DebugManager>.instance.debug_mode = true;
        SingletonBehaviour<GuiManager>.instance.ShowRateMe();
        SingletonBehaviour<DebugManager>.instance.debug_mode = false;
        Assert.True(TestGame.Shown("rate_me"));
        Assert.Equal(0f, Time.timeScale);
        // Four stars then Submit marks the game as rated and logs a Play Store URL for
        // Application.identifier plus a feedback event; Later then leads to the main menu.
        TestGame.Touch("Star4");
        Assert.Equal(4, submitRatings.Instance.starsGiven);
        TestGame.Touch("Submit");
        Assert.Equal(1, PlayerPrefs.GetInt("isRatedGame"));
        Assert.Contains("[device] open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, TestGame.Output.ToString());
        Assert.Contains("[swrve] event ui.gameplay.SubmittedFeedBack.clicked", TestGame.Output.ToString());
        TestGame.Touch("Later");
        Assert.True(LevelsManager.IsInMainMenu);
    }

    [Fact]
    public void InDebugModeTheSpeedButtonsSetTheSpeedAndPlusNitroAddsNitro()
    {
        TestRun.Menu(1);
        // With debug_mode on across Play, s350 sets speed to 140, s100 sets it to 40 and plusNitro
        // adds 5.
        SingletonBehaviour<DebugManager>.instance.debug_mode = true;
        TestRun.Play();
        SingletonBehaviour<DebugManager>.instance.debug_mode = false;
        TestGame.Touch("s350");
        Assert.InRange(Player.Speed, 140, 140.1f);
        TestGame.Touch("s100");
        Assert.InRange(Player.Speed, 40, 40.1f);
        float nitro = Player.Nitro.getNitro();
        TestGame.Touch("plusNitro");
        Assert.Equal(nitro + 5, Player.Nitro.getNitro());
        // A run started without debug mode has no s350 button.
        TestRun.Start(1);
        Assert.Null(GameObject.Find("s350"));
    }
}
