/*
 * Xunit tests that drive the car menu through TestGame touches by object name, then check the
 * result on screen texts, shown panels, GameSettings values, saved PlayerPrefs keys and log
 * output. Most tests first seed cash, ability levels or unlock flags, and only then open a screen.
 * The Garage and Lock helpers do the shared setup. Prices are checked as the difference in cash
 * before and after a purchase.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Assigns the cash after StartMenu and before the garage opens, so the test's amount is the
    /// one in effect for every price check that follows.
    /// </summary>
    static void Garage(int cash)
    {
        TestGame.StartMenu(1);
        GameSettings.Cash = cash;
        TestGame.Touch("GarageButton");
    }

    /// <summary>
    /// Marks each given plate as not accessible and empties the new-plates queue, so only unlocks
    /// triggered later in the test reach that queue or its screen.
    /// </summary>
    static void Lock(params int[] plates)
    {
        foreach (int id in plates)
            LicensePlatesManager.Get(id).acces = false;
        LicensePlatesManager.NewLicensePlates.Clear();
    }

    [Fact]
    public void ALockedCarShowsItsPriceAndBuyingItOwnsItUnlocksItsPlateAndKeepsItChosen()
    {
        // Cash of 6000 minus the shown price of 5000 leaves the 1000 asserted after the purchase.
        Garage(6000);
        Lock(3);
        TestGame.Touch("NextCar");
        Assert.Equal("OMERTA", TestGame.Text("CarName"));
        Assert.Equal("5000", TestGame.Text("BuyPanel/Price"));
        TestGame.Touch("BuyButton");
        Assert.Equal(1000, GameSettings.Cash);
        // Key 1 is the car reached by one NextCar touch from the starting car.
        Assert.Equal(1, PlayerPrefs.GetInt("CarPossesion1"));
        Assert.True(TestGame.Shown("new_license_plates_screen"));
        Assert.Equal("new: OMERTA", TestGame.Text("NewPlates"));
        // Reloading the main menu checks that the bought car is still the chosen one after the
        // purchase.
        Engine.LoadNow(LevelsManager.MainMenuName);
        TestGame.Wait(1);
        Assert.Equal(1, MainMenu_CarControler.instance.currentCar);
    }

    [Fact]
    public void PartsAreBoughtPutOnAndSavedAndLeavingASelectorPutsBackTheLastOwnedOne()
    {
        Garage(2000);
        TestGame.Touch("PaintButton");
        TestGame.Touch("NextPaint");
        Assert.Equal("1500", TestGame.Text("BuyPanel/Price"));
        TestGame.Touch("BuyButton");
        // Cash of 2000 minus the paint price of 1500 leaves 500, and the paint is saved as owned
        // under Carpaint0.
        Assert.Equal(500, GameSettings.Cash);
        Assert.Equal(1, PlayerPrefs.GetInt("Carpaint0"));
        TestGame.Touch("NextPaint");
        Assert.Equal("Gold", TestGame.Text("PaintName"));
        // Gold is only viewed and not bought, so confirming must put back the last owned paint,
        // Blue.
        TestGame.Touch("PaintOk");
        Assert.Equal("Blue", MainMenu_CarControler.instance.currentCarObject.GetComponent<CarPaintChange>().body[0].material.name);
        TestGame.Touch("FrontSpoilerButton");
        TestGame.Touch("NextFrontSpoiler");
        Assert.Equal("front lip", TestGame.Text("FrontSpoilerName"));
        TestGame.Touch("FrontSpoilerOk");
        // The front lip is also unowned, so confirming leaves spoiler 1 inactive.
        Assert.False(MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().frontSpoilers[1].activeSelf);
        TestGame.Touch("ScreenshotButton");
        Assert.Contains("[device] screenshot saved", TestGame.Output.ToString());
    }

    [Fact]
    public void AnAbilityIsBoughtLevelByLevelAndTheTopLevelShowsNoPriceAndTakesNoCoins()
    {
        TestGame.StartMenu(1);
        GameSettings.abilities[0].level = 0;
        // Cash of 14500 is exactly the total for raising the shield ability from level 0 to 4, so
        // the cash ends at 0.
        GameSettings.Cash = 14500;
        TestGame.Touch("AbilitiesButton");
        TestGame.Touch("UpgradeShield");
        Assert.Equal("1000", TestGame.Text("UpgradeShieldPanel/Price"));
        // At level 0 the Stars component reports On as 1.
        Assert.Equal(2, GameObject.Find("UpgradeShieldPanel/Stars").GetComponent<stars>().On + 1);
        // One touch has already been made, so four more touches are tried and only the purchases
        // up to level 4 take coins.
        for (int i = 0; i < 4; i++)
            TestGame.Touch("UpgradeShield");
        Assert.Equal(4, GameSettings.abilities[0].level);
        Assert.Equal(0, GameSettings.Cash);
        // At the top level the price text is empty and further touches take no coins.
        Assert.Equal("", TestGame.Text("UpgradeShieldPanel/Price"));
        Assert.Equal(4, PlayerPrefs.GetInt("SHIELD DURATIONabilities"));
    }

    [Fact]
    public void PacksFillNitroShieldAndHealthForCoins()
    {
        TestGame.StartMenu(1);
        GameSettings.abilities[1].level = 0;
        GameSettings.abilities[2].level = 0;
        GameSettings.nitro = 0;
        GameSettings.health = 0;
        GameSettings.shield = 1;
        // Cash of 2300 minus 800 for full health leaves 1500 for the nitro and shield packs
        // together, and the cash ends at 0.
        GameSettings.Cash = 2300;
        TestGame.Touch("GetNitro");
        TestGame.Touch("GetShield");
        // The nitro pack raises nitro from 0 to 40, and the shield pack adds one shield.
        Assert.Equal(40, GameSettings.nitro);
        Assert.Equal(2, GameSettings.shield);
        Assert.Contains("[swrve] event ui.main_menu.add_nitro.clicked {status=success}", TestGame.Output.ToString());
        TestGame.Touch("FullHealth");
        Assert.Equal("800", TestGame.Text("BuyPanel/Price"));
        TestGame.Touch("BuyPack");
        Assert.Equal(1, GameSettings.health);
        Assert.Equal(0, GameSettings.Cash);
        // A successful health purchase also closes its panel.
        Assert.False(TestGame.Shown("FullHealthPanel"));
    }

    [Fact]
    public void TooFewCoinsAskForMoreCashAndBuyNothing()
    {
        Garage(100);
        TestGame.Touch("RimsButton");
        TestGame.Touch("NextRims");
        TestGame.Touch("BuyButton");
        Assert.True(TestGame.Shown("need_more_cash_screen"));
        // The rims were not bought, so the possession key stays 0 and the cash stays 100.
        Assert.Equal(0, PlayerPrefs.GetInt("WheelsPossesion1"));
        Assert.Equal(100, GameSettings.Cash);
        // Shield is reset to 1 so the failed pack purchase can be checked as leaving it unchanged.
        GameSettings.shield = 1;
        TestGame.Touch("Back");
        TestGame.Touch("Back");
        TestGame.Touch("GetShield");
        Assert.True(TestGame.Shown("need_more_cash_screen"));
        Assert.Equal(1, GameSettings.shield);
        Assert.Contains("[swrve] event ui.main_menu.add_shield.clicked {status=failure}", TestGame.Output.ToString());
    }

    [Fact]
    public void CheaterLockerQuitsWhenADearCarIsOwnedInTheFirstGames()
    {
        Garage(300000);
        // With no games played, buying this car must request a quit.
        GameSettings.totalGames = 0;
        TestGame.Touch("PrevCar");
        Assert.Equal("ASTON MARCIN", TestGame.Text("CarName"));
        TestGame.Touch("BuyButton");
        Assert.True(Engine.quitRequested);
        // Opening the garage again resets the setup. After 3 games the same purchase goes through,
        // and 300000 minus 150000 leaves 150000.
        Garage(300000);
        GameSettings.totalGames = 3;
        TestGame.Touch("PrevCar");
        TestGame.Touch("BuyButton");
        Assert.False(Engine.quitRequested);
        Assert.Equal(150000, GameSettings.Cash);
    }

    [Fact]
    public void ALockedPlateTellsWhatUnlocksItAndAnOwnedOneIsChosenAndSaved()
    {
        TestGame.StartMenu(1);
        Lock(3, 10, 14);
        TestGame.Touch("PlatesButton");
        TestGame.Touch("Plate3");
        // Each locked plate shows its own unlock hint: plate 3 a car, plate 14 a stars panel,
        // plate 10 a like panel.
        Assert.Equal("to unlock: get Omerta car", TestGame.Text("PlateInfo"));
        TestGame.Touch("Plate14");
        Assert.True(TestGame.Shown("PlateStars"));
        TestGame.Touch("Plate10");
        Assert.True(TestGame.Shown("LikeFo"));
        TestGame.Touch("Plate0");
        Assert.Equal(0, PlayerPrefs.GetInt("currlp"));
        Assert.Equal("0 NONE [on]", TestGame.Text("Plate0"));
        GameSettings.fo_fanpage_liked = 1;
        TestGame.Touch("Back");
        TestGame.Touch("Back");
        Assert.True(TestGame.Shown("main_screen"));
        // Only one handler may remain on OnChangePlateEvent after leaving the screen, so opening
        // and leaving the plates screen must not add handlers that are never removed.
        Assert.Single(LicensePlatesManager.OnChangePlateEvent.GetInvocationList());
    }

    [Fact]
    public void LikesStarsAndPurchasesUnlockTheirPlatesAndDebugModeFlipsOne()
    {
        TestGame.StartMenu(1);
        Lock(10, 14, 15, 16, 20, 24);
        GameSettings.fo_fanpage_liked = 1;
        GameSettings.Stars_BestScore = 2;
        GameSettings.IsPaidUser = true;
        // Setting the like flag, a best score of 2 and paid-user status unlocks plates 10, 15 and
        // 24 at once, while plate 16 stays locked.
        Assert.True(LicensePlatesManager.Get(10).acces);
        Assert.True(LicensePlatesManager.Get(15).acces);
        Assert.False(LicensePlatesManager.Get(16).acces);
        Assert.True(LicensePlatesManager.Get(24).acces);
        Assert.Equal(1, PlayerPrefs.GetInt("lpPossesion20"));
        Assert.True(TestGame.Shown("new_license_plates_screen"));

        SingletonBehaviour<DebugManager>.instance.debug_mode = true;
        Engine.LoadNow(LevelsManager.MainMenuName);
        TestGame.Wait(1);
        // Counts accessible plates before the debug touch, so the assertion shows that one plate's
        // access changed.
        int owned = LicensePlatesManager.ListOfLicensePlates.FindAll(p => p.acces).Count;
        TestGame.Touch("PlatesButton");
        TestGame.Touch("PlateDebug");
        SingletonBehaviour<DebugManager>.instance.debug_mode = false;
        Assert.NotEqual(owned, LicensePlatesManager.ListOfLicensePlates.FindAll(p => p.acces).Count);
    }

    [Fact]
    public void PlatesForStarsReachedInARunOpenOverTheSummaryAndBackReturnsToIt()
    {
        TestRun.Start(1);
        Lock(14, 15);
        // Raising the speed during the run reaches the stars goal for plate 15 within 0.1 seconds.
        // The screen for it waits for the main menu.
        TestRun.Player.Speed = 90;
        TestGame.Wait(0.1f);
        Assert.True(LicensePlatesManager.Get(15).acces);
        Assert.True(SingletonBehaviour<LicensePlatesManager>.instance.WaitForMainMenu);
        TestGame.Touch("Pause");
        TestGame.Touch("Exit");
        TestGame.Wait(3);
        Assert.True(TestGame.Shown("new_license_plates_screen"));
        // Once the screen is shown, the queue of new plates is empty.
        Assert.Empty(LicensePlatesManager.NewLicensePlates);
        TestGame.Touch("Back");
        Assert.False(TestGame.Shown("new_license_plates_screen"));
        // Back closes the plates screen and returns to the run summary with its Next control.
        Assert.True(TestGame.Shown("Next"));
    }

    [Fact]
    public void AnUnlockedSecretItemIsEquippedAndALockedOneOpensTheMysteryBox()
    {
        TestGame.StartMenu(1);
        // Only the phantom is unlocked, and no secret item is equipped at the start.
        GameSettings.phantom = 1;
        GameSettings.tooth = GameSettings.likeASir = 0;
        GameSettings.phantomON = GameSettings.toothON = GameSettings.likeASirON = 0;
        TestGame.Touch("SecretItemsButton");
        TestGame.Touch("LikeASir");
        Assert.True(TestGame.Shown("mystery_box_screen"));
        TestGame.Touch("Back");
        // PrevSecret moves to the unlocked phantom, which is then equipped and saved, while the
        // locked tooth stays off.
        TestGame.Touch("PrevSecret");
        Assert.True(TestGame.Shown("Phantom/Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("phantomON"));
        Assert.Equal(0, PlayerPrefs.GetInt("toothON"));
    }
}
