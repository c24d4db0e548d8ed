/*
 * Holds the game's global state as static fields and properties: player settings, consumable stock
 * (gas, nitro, health, shield), cash, records and per-car customization, most of it mirrored in
 * PlayerPrefs. The static constructor runs once, on first access, and counts the session, builds
 * the ability table and calls Load, which fills the backing fields directly so that no setter side
 * effects fire at startup. The public setters for stock and cash notify the menu event dispatcher
 * and the currencies singleton, so they need both objects in the loaded scene. Save, saveMyster,
 * SaveIsKM and saveControl each write their own group of keys.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Stuff;

using UnityEngine;

public class GameSettings
{
    public static int lastStars;

    /// <summary>
    /// Kept only in memory: the static constructor zeroes it, and nothing here persists it.
    /// </summary>
    public static int number_of_games_played_from_startup;
    public static int moreGamesShowed;
    /// <summary>
    /// Order matters: index 0 (shield duration) is read by ShieldInLevel, and index 1 (nitro
    /// capacity) caps the nitro setter.
    /// </summary>
    public static List<Ability> abilities = new List<Ability>();
    public const float convert = 2.5f; // игровых единиц в 1 км/ч  = 2,5
    public const float KMtoMIL = 0.6213712f;
    /// <summary>
    /// This initializer is overwritten at startup, because LoadIsKM falls back to 0 and so selects
    /// miles when the "KM" key is missing.
    /// </summary>
    public static bool IsKM = true;

    public static string KMstring = "km/h";
    public static string MILstring = "MPH";

    public const int speedsCount = 32;


    public static Currencies currency = Currencies.Euro;
    public static string EuroString = "€";
    public static string DolarString = "$";
    public static bool summary = false;
    public static float speed = 0;
    public static int score =0;
    public static bool isSpeedRecord = false;
    public static bool isScoreRecord = false;
    public static int carPrefab =0 ;
    public static GameObject[] carPrefabs;
    public static GameObject[] score_texts;

    /// <summary>
    /// Field initializers run first, so abilities already exists when InicializeAbilities adds to
    /// it.
    /// </summary>
    static GameSettings()
    {
        number_of_games_played_from_startup = 0;

        // The count is persisted, so each launch adds one. Even the first launch leaves it at 1,
        // which NewUser still treats as new.
        Number_of_sessions++;
        InicializeAbilities();
        Load();
    }
    public static  bool NewUser {
        get { return GameSettings.Number_of_sessions == 0 || GameSettings.Number_of_sessions == 1; }
    }
    public static  bool ReturningUser {
        get { return !NewUser; }
    }
    public static int Number_of_sessions {
        get { return PlayerPrefs.GetInt ("number_of_sessions", 0); } 
        set { PlayerPrefs.SetInt ("number_of_sessions", value); }
    }

    /// <summary>
    /// The setter only ever raises the stored value. With 3 stored, setting 2 or 3 writes nothing,
    /// while setting 4 writes it and calls LicensePlatesManager.GetForStars(4).
    /// </summary>
    public static int Stars_BestScore
    { 
        get { return PlayerPrefs.GetInt ("ledstarall", 0); }  
        set
        {
            if (Stars_BestScore < value)
            {
                PlayerPrefs.SetInt ("ledstarall", value);
                LicensePlatesManager.GetForStars (value);
            }
        }
    }


    //====================================================
    // For Gas restart function
    //====================================================

    // Return if timer has been restarted
    public static bool IsGasRestartedTimerPreff { 
        // When the key is missing this returns true. BuyGas writes 0 and SetGasRestartedTimerPreff
        // writes 1.
        get { return PlayerPrefs.GetInt ("restartedTimerFroGas", 1) == 1; }
    }

    // Saves that timer restarted 
    public static void SetGasRestartedTimerPreff ()
    { 
        PlayerPrefs.SetInt ("restartedTimerFroGas", 1);
    }

    // Saish that is is last Time For Gas
    public static void SetLastTimeForGas ()
    { 
        // The time is stored as the string form of DateTime.ToBinary, which GetLastTimeForGas
        // parses back with Convert.ToInt64.
        PlayerPrefs.SetString ("lastTimeForGas", DateTime.Now.ToBinary ().ToString ());   
    }

    /// <summary>
    /// Sets the last time fro gas to 1981 ( beginning of times) for free gases
    /// </summary>
    public static void SetLastTimeFroGasOnFree ()
    {
        // Writes the same fixed past sentinel that GetLastTimeForGas uses as its default, so the
        // time elapsed since the last gas becomes very large.
        DateTime dt_begining = new DateTime (1981, 12, 24, 1, 2, 3);
        PlayerPrefs.SetString ("lastTimeForGas", dt_begining.ToBinary ().ToString ());
    }

    // Return last time for gas 
    public static DateTime GetLastTimeForGas ()
    {
        DateTime dt_begining = new DateTime (1981, 12, 24, 1, 2, 3);
        string preff = PlayerPrefs.GetString ("lastTimeForGas", dt_begining.ToBinary ().ToString ());
        // Convert.ToInt64 throws FormatException if the stored string is not an integer.
        return DateTime.FromBinary (Convert.ToInt64 (preff));
    }

	/// <summary>
	/// Builds four abilities. Each addLevel call adds a pair of numbers whose meaning is defined in
	/// Ability. Calling this again would append duplicates after the existing ones.
	/// </summary>
	public static void InicializeAbilities()
	{
        Ability ab = new Ability("SHIELD DURATION");
        abilities.Add(ab);
        ab.info = "shield duration";
        ab.pre_format = string.Empty;
        ab.post_format = "sec";
        ab.addLevel(0, 5);
        ab.addLevel(500, 8);
        ab.addLevel(1000, 10);
        ab.addLevel(5000, 15);
        ab.addLevel(8000, 20);

        ab = new Ability("NITRO CAPACITY");
        abilities.Add(ab);
        ab.info = "nitro capacity";
        ab.pre_format = string.Empty;
        ab.post_format = string.Empty;
        ab.addLevel(0, 40);
        ab.addLevel(1000, 50);
        ab.addLevel(4000, 60);
        ab.addLevel(20000, 70);
        ab.addLevel(80000, 80); 

        ab = new Ability("HP CAPACITY");
        abilities.Add(ab);
        ab.info = "health pack capacity";
        ab.pre_format = string.Empty;
        ab.post_format = string.Empty;
        ab.addLevel(0, 1);
        ab.addLevel(2000, 2);
        ab.addLevel(8000, 3);
        ab.addLevel(40000, 4);
        ab.addLevel(80000, 8);

        ab = new Ability("GOLD MULTIPLIER");
        abilities.Add(ab);
        ab.info = "multiplier of golden crates value";
        ab.pre_format = "x";
        ab.post_format = string.Empty;
        ab.addLevel(0, 2);
        ab.addLevel(2000, 3);
        ab.addLevel(8000, 4);
        ab.addLevel(25000, 6);
        ab.addLevel(100000, 10);
	}

	/// <summary>
	/// The result is 2.5 units per km/h plus 0.5, scaled to miles when IsKM is false. For a speed
	/// of 40: km gives 100.5, and miles give 40*2.5*0.6213712+0.5 ≈ 62.64.
	/// </summary>
	public static float returnSpeedInUnits(float speed)
	{
        if (IsKM)
            return (convert*speed)+0.5f;
        return ((convert*speed*KMtoMIL)+0.5f);
	}

	public static string UnitString()
	{
        if (IsKM)
			return KMstring;
		return MILstring;
	}

	/// <summary>
	/// Any currency other than Euro or Dollar gets an empty symbol.
	/// </summary>
	public static string currencyString()
	{
		if(currency == Currencies.Euro)
			return EuroString;
		if(currency == Currencies.Dollar)
			return DolarString;
		return string.Empty;
	}


	public static int fo_fanpage_liked
	{
		set
		{
			// The assignment stores the value in the backing field and writes it to PlayerPrefs in
			// one step. A value of 1 also grants the FO_LIKE plates.
			PlayerPrefs.SetInt("postedus1",_fo_fanpage_liked = value);
			if(_fo_fanpage_liked == 1)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.FO_LIKE);
		}
		get
		{
			// Every read reloads from PlayerPrefs, and every read that finds 1 calls the plate
			// grant again.
			_fo_fanpage_liked = PlayerPrefs.GetInt("postedus1",0);
			if(_fo_fanpage_liked == 1)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.FO_LIKE);
			return _fo_fanpage_liked;
		}
	}

	/// <summary>
	/// Works like fo_fanpage_liked, using key "afterk1" and the AF_LIKE plates.
	/// </summary>
	public static int ak_fanpage_liked
	{
		set
		{
			PlayerPrefs.SetInt("afterk1",_ak_fanpage_liked = value);
			if(_ak_fanpage_liked == 1)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.AF_LIKE);
		}
		get
		{
			_ak_fanpage_liked = PlayerPrefs.GetInt("afterk1",0);
			if(_ak_fanpage_liked == 1)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.AF_LIKE);
			return _ak_fanpage_liked;
		}
	}

	public static bool ShowAdverts
	{
		get
		{ 	
			// Returns true no matter what "advertsonoff" holds.
			return true;
		}
        set
        {
            // The flag is written only when IsPaidUser reads true, and that read can itself grant
            // the SHOP plates.
            if (IsPaidUser)
            {
                PlayerPrefs.SetInt("advertsonoff", value ? 1 : 0);
            }
        }
	}

	public static bool IsPaidUser
	{
		get
		{
			// Reading this grants the SHOP plates each time the "buyed" flag is 1.
			bool result = PlayerPrefs.GetInt("buyed",0) == 1;
			if(result)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.SHOP);
			return result;
		}
		set
		{
			PlayerPrefs.SetInt("buyed",value ? 1 : 0);
			if(value)
				LicensePlatesManager.GetPlatesForType(LicensePlateEnum.SHOP);
		}
	}

	public static int planeDefeatNumber 
	{
		set
		{
			PlayerPrefs.SetInt("planeDefeatNumber2",value);
			// Any positive count grants the DEFEAT_AIR_PLANE plates, on every such write.
			if(value > 0)
			{
                LicensePlatesManager.GetPlatesForType(LicensePlateEnum.DEFEAT_AIR_PLANE);
			}
		}
		get
		{
            return PlayerPrefs.GetInt("planeDefeatNumber2", 0);
		}
	}

	/// <summary>
	/// The raw count can be stored as any int. The getter passes it through
	/// MathfUtilities.IntegerClamp0INF before returning it.
	/// </summary>
	static int _shield;
	public static int shield
	{
		get
		{
			return MathfUtilities.IntegerClamp0INF (_shield);
		}
		set
		{
            // Only increases are reported to the currencies singleton. Going from 3 to 5 reports
            // 2, and going from 5 to 3 reports 0.
            int count = value-_shield;
            count = count < 0 ? 0 : count;
			_shield = value;
            // instance is found with FindObjectOfType and is null when the object is absent, so
            // this setter throws in scenes without both singletons.
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateShield();
            SingletonBehaviour<SWRVE_Currencies>.instance.Shield(count);
		}
	}

	static int _cash;
	public static int Cash
	{
		get
		{
			return MathfUtilities.IntegerClamp0INF (_cash);
		}
		set
		{
            
            // Same delta rule as shield. It is measured against the raw field, not the getter's
            // result.
            int count = value-_cash;
            count = count < 0 ? 0 : count;
			_cash = value;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateTotal_Score();
            SingletonBehaviour<SWRVE_Currencies>.instance.Gold(count);
		}
	}
    static float _gas=1;
    public static float gas
    {
        get
        {
            return _gas;
        }
        set
        {
            // Out-of-range values go back through this setter once, so the stored gas stays within
            // 0..1. For example, 1.3 becomes 1 and -0.2 becomes 0.
            if( value>1)
                gas=1;
            else if(value<0)
                gas = 0;
            else
                _gas = value;
        }
    }
	static int _nitro;


	public static int nitro
	{
		get
		{
			return MathfUtilities.IntegerClamp0INF (_nitro);
		}
		set
		{
            // Clamping happens before the delta is measured. With a capacity of 40 and 35 held,
            // setting 50 stores 40 and reports 5.
            value = Mathf.Min(value, abilities[1].currentVal());
            int count = value-_nitro;
            count = count < 0 ? 0 : count;
			_nitro = value;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateBoost();
            SingletonBehaviour<SWRVE_Currencies>.instance.Nitro(count);
		}
	}

	static int _health;
	public static int health
	{
		get
		{
			return MathfUtilities.IntegerClamp0INF (_health);
		}
		set
		{
            int count = value - _health;
            count = count < 0 ? 0 : count;
			_health = value;
            // Only an exact 0 fires OutOfHealth. A negative value does not.
            if(value ==0)
                SingletonBehaviour<SWRVE_EventsManager>.instance.OutOfHealth();
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateHealth();
            SingletonBehaviour<SWRVE_Currencies>.instance.Health(count);
		}
	}
	
    static int _time_shift;
	public static int time_shift
	{
		get
		{
			return _time_shift;
		}
		set
		{
			_time_shift = value;
		}
	}
	public static int watchedVideoForEarnCash = 0;
	public static int videosAnnuled = 0;
	public static int swipe = 1;
	public static bool vibration = true;
	public static int totalGames = 0;
	
	public static bool freeGas = false;
	public static int doublePack = 0;

	public static int phantom;
	public static int tooth;
	public static int phantomON;
	public static int likeASir;
	public static int likeASirON;
    public static int toothON;
	
	/// <summary>
	/// Fills the tank, marks the gas timer as not restarted, and persists before clearing freeGas.
	/// </summary>
	public static void BuyGas()
	{
		gas = 1;
		PlayerPrefs.SetInt ("restartedTimerFroGas", 0);
		Save();
		freeGas = false;
	}
	
	public static void SetOneFreeGas()
	{
        // Writing the sentinel time makes the gas timer treat the refill as immediately available.
        SetLastTimeFroGasOnFree();
		freeGas = true;
		SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateFillGas ();
		Save();
	}
    public static void SaveIsKM()
    {
        PlayerPrefs.SetInt("KM", IsKM ? 1 : 0);
    }

    public static void LoadIsKM()
    {
        IsKM = (PlayerPrefs.GetInt("KM", 0) == 1);
    }
	/// <summary>
	/// Writes the raw _cash field. The achievement thresholds are checked independently, so 150000
	/// cash calls checkAndSet for 11 and 12.
	/// </summary>
	public static void saveScore()
	{
		PlayerPrefs.SetInt("totalScore",_cash);
		if(Cash>=10000)
			Achievements.checkAndSet(11);
		if(Cash>=100000)
			Achievements.checkAndSet(12);
		if(Cash>=1000000)
			Achievements.checkAndSet(13);
		if(MainMenuCameraManager.instance)
			MainMenuControler.instance.checkAchievements();
	}

	public static void saveControl()
	{
		PlayerPrefs.SetInt("swipe",swipe);
		PlayerPrefs.SetInt("vibration",vibration ? 1 : 0);
	}

    public static int fbscore = 0;

    /// <summary>
    /// Only writes PlayerPrefs keys. Mystery items, IsKM and the leaderboards are written by their
    /// own methods.
    /// </summary>
    public static void Save()
	{
        PlayerPrefs.SetInt("DoublePack", doublePack);
        PlayerPrefs.SetInt("fbscore", fbscore);
        PlayerPrefs.SetInt("lastShareGameCount", lastShareGameCount);
        PlayerPrefs.SetInt("startbought", startBought);
        PlayerPrefs.SetInt("great", GreatBought);
		PlayerPrefs.SetFloat("gas",_gas);
		PlayerPrefs.SetInt("nitro",_nitro);
		PlayerPrefs.SetInt ("shield", _shield);
		saveControl();
		PlayerPrefs.SetInt("totalGames",totalGames);
		PlayerPrefs.SetInt("nitro",_nitro);
		PlayerPrefs.SetInt("health",_health);
		PlayerPrefs.SetInt("time_shift",_time_shift);

		// Saves cash last, and this also runs the achievement checks.
		saveScore ();
	}

	public static void loadMystery()
	{
		phantom = PlayerPrefs.GetInt("phantom",0);
		likeASir = PlayerPrefs.GetInt("likeASir",0);
		tooth = PlayerPrefs.GetInt("tooth",0);
		likeASirON = PlayerPrefs.GetInt("likeASirON",0);
        toothON = PlayerPrefs.GetInt("toothON",0);
		phantomON = PlayerPrefs.GetInt ("phantomON", 0);
	}
	public static void saveMyster()
	{
		PlayerPrefs.SetInt("phantom",phantom);
		PlayerPrefs.SetInt ("phantomON", phantomON);
		PlayerPrefs.SetInt("likeASir",likeASir);
		PlayerPrefs.SetInt("tooth",tooth);
		PlayerPrefs.SetInt("likeASirON",likeASirON);
        PlayerPrefs.SetInt("toothON", toothON);

	}

	/// <summary>
	/// Runs from the static constructor and from reset. Every run re-grants the default spoilers
	/// and paint by setting their possession keys to 1, for example "SpoilerPossesion1 FrontSpoiler
	/// 1".
	/// </summary>
	private static void Load()
	{
        LoadIsKM();
		loadMystery();

        PlayerPrefs.SetInt("SpoilerPossesion" + 1 + " " + itemTypes.FrontSpoiler + " " + 1, 1);
		PlayerPrefs.SetInt("SpoilerPossesion" + 1 + " " + itemTypes.RearSpoiler + " " + 1, 1);

        PlayerPrefs.SetInt("CarpaintPossesion"+3+"index"+1,1);

        fbscore = PlayerPrefs.GetInt("fbscore", 0);
		totalGames = PlayerPrefs.GetInt ("totalGames",0);
		startBought = PlayerPrefs.GetInt("startbought",0);
		GreatBought= PlayerPrefs.GetInt("great",0);
        // A missing key yields -1, not the 0 that the field initializer uses.
        lastShareGameCount = PlayerPrefs.GetInt("lastShareGameCount", -1);
		swipe = PlayerPrefs.GetInt("swipe",0);
		vibration = PlayerPrefs.GetInt("vibration",1) == 1 ? true : false;
		_gas = PlayerPrefs.GetFloat("gas",1);
		_cash = PlayerPrefs.GetInt("totalScore",0);
		// These defaults are the starting stock for a fresh profile: full gas, 5 nitro, 2 health
		// and 1 shield.
		_nitro = PlayerPrefs.GetInt("nitro",5);
		_health = PlayerPrefs.GetInt ("health",2);
		_shield = PlayerPrefs.GetInt ("shield", 1);
		_time_shift = PlayerPrefs.GetInt("time_shift",0);
		carPrefab = PlayerPrefs.GetInt("CurrentCar",0);
		doublePack = PlayerPrefs.GetInt("DoublePack",0);

	}

	/// <summary>
	/// DeleteAll also clears the session count. Load then restores the defaults in memory, Save
	/// flushes to disk, and the main menu scene reloads.
	/// </summary>
	public static void reset()
	{
		PlayerPrefs.DeleteAll();
		Load();
		PlayerPrefs.Save();
        Application.LoadLevel(LevelsManager.MainMenuName);
	}

	/// <summary>
	/// Each customization is stored under its prefix plus the car index, for example "Carpaint3". A
	/// missing key reads as 0.
	/// </summary>
	public static void saveCarpaint(int car,int carpaint)
	{
		PlayerPrefs.SetInt("Carpaint"+car,carpaint);
	}
	public static int loadCarpaint(int car)
	{
		return PlayerPrefs.GetInt("Carpaint"+car,0);
	}
    public static void saveNeon(int car, int neon)
    {
        PlayerPrefs.SetInt("Neon" + car, neon);
    }
    public static int loadNeon(int car)
    {
        return PlayerPrefs.GetInt("Neon" + car, 0);
    }

    public static void saveRims(int car, int rims)
    {
        PlayerPrefs.SetInt("Rims" + car, rims);
    }
    public static int loadRims(int car)
    {
        return PlayerPrefs.GetInt("Rims" + car, 0);
    }

	public static void saveFrontSpoiler(int car,int frontSpoiler)
	{
		PlayerPrefs.SetInt("SpoilerFront"+car,frontSpoiler);
	}
	public static void saveRearSpoiler(int car,int rearSpoiler)
	{
		PlayerPrefs.SetInt("SpoilerRear"+car,rearSpoiler);
	}

	public static int loadFrontSpoiler(int car)
	{
		return PlayerPrefs.GetInt("SpoilerFront"+car,0);
	}
    public static int loadRearSpoiler(int car)
    {
        return PlayerPrefs.GetInt("SpoilerRear" + car,0);
    }
    public static float speedRecord;
    /// <summary>
    /// The array is sized by a const, so declaring that const afterwards still compiles.
    /// </summary>
    public static int[] leaderBoard_score = new int[leaderBoard_score_length];
    public const int leaderBoard_score_length = 5;
    public static void LoadLeaderBoards()
    {
        for (int i = 0; i < leaderBoard_score_length; ++i)
        {
            leaderBoard_score[i] = PlayerPrefs.GetInt("leaderBoard_score" + i, 0);
        }
    }
    static void saveLeaderBoards()
    {
        for (int i = 0; i < leaderBoard_score_length; ++i)
        {
            PlayerPrefs.SetInt("leaderBoard_score" + i, leaderBoard_score[i]);
        }
    }
    
    public static int NewSpeed()
	{
        speedRecord = PlayerPrefs.GetFloat("speedRecord", 0f);
        // A tie counts as a record. Any speed at or above the stored value overwrites it.
        if (speed >= speedRecord)
        {
            speedRecord = speed;
            PlayerPrefs.SetFloat("speedRecord", speed);
            isSpeedRecord = true;
            return 1;
        }
        else
        {
            isSpeedRecord = false;
            return 0;
        }
	}

    public static int CashErnedForNewScore
    {
        get
        {
            int result = 0;
            // A doublePack of 0 pays the score once. With 1, a score of 1200 pays 2400.
            result += score * (1 + doublePack);
            return result;
        }
    }
	/// <summary>
	/// Reloads the board and then compares only against entry 0. Against [900,700,…], a value of
	/// 900 shifts everything down and returns 1, while 800 returns 0 and leaves the board
	/// unchanged.
	/// </summary>
	public static int NewScore(int _value)
	{
        LoadLeaderBoards();
        score = _value;
        if (leaderBoard_score[0] > _value)
        {
            isScoreRecord = false;
            return 0;
        }
        else
        {
            // Shifts from the bottom up so that no entry is overwritten before it is copied. The
            // fifth entry is dropped.
            for (int i = leaderBoard_score_length - 1; i > 0; --i)
                leaderBoard_score[i] = leaderBoard_score[i - 1];
            leaderBoard_score[0] = _value;
            saveLeaderBoards();
            isScoreRecord = true;
            return 1;
        }
	}

    public static int lastShareGameCount = 0;
    public static int startBought = 0;
    public static int GreatBought = 0;
    static int _fo_fanpage_liked;
    static int _ak_fanpage_liked;


}
