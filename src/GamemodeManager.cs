/*
 * Runs the gameplay of a level. Start chooses one coroutine from the current level's scenario.
 * Each scenario coroutine builds a list of phase enumerators and steps them itself, passing every
 * yielded instruction on to Unity, so nested waits play as one coroutine. Phases change
 * MobManager.targetGenerationMode, WorldManager.currentIndexListaList and the camera, and boss
 * phases hold until bossActive is cleared elsewhere. The static crane, gold-only and
 * inverse-control flags are reset before each phase so that one phase's settings do not carry into
 * the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamemodeManager : MonoBehaviour {

	public GenerationMode mode = GenerationMode.NormalTrucks;

	private static GamemodeManager _instance;
	[HideInInspector]
	public bool bossActive;


	public int prefabList;

	// Use this for initialization
	void Awake () {
		_instance = this;
		_hidePursuitJoker = PlayerPrefs.GetInt("HidePursuitJoker", 0);
		_hideGoldrunTatiana = PlayerPrefs.GetInt("HideGoldrunTatiana", 0);
	}
	
	/// <summary>
	/// Puts the mode, control inversion and world list back to their normal values first. A
	/// scenario type that the switch does not list starts no coroutine.
	/// </summary>
	void Start () {
	
		mode = GenerationMode.NormalTrucks;
		ButtonsControl.inverseControl = false;
		WorldManager.instance.currentIndexListaList = 0;

		switch(LevelsManager.currentLevel.scenario)
		{
			case Level.ScenarioType.Normal:
				StartCoroutine(GenerationScenarioNormal());
				break;
			case Level.ScenarioType.PursuitRun:
				StartCoroutine(GenerationScenarioPursuitRun());
				break;
			case Level.ScenarioType.GoldRun:
				StartCoroutine(GenerationScenarioGoldRun());
				break;
			case Level.ScenarioType.EscapeRun:
				StartCoroutine(GenerationScenarioEscapeRun());
				break;
			case Level.ScenarioType.Test:
				StartCoroutine(GenerationScenarioTest());
				break;
		}
	}
	
	
	IEnumerator GenerationScenarioNormal() {
		List<IEnumerator> scenario = new List<IEnumerator>();

		// Each pass appends to the same list and then replays it from the start. Entries that
		// already ran are finished iterators whose MoveNext returns false at once, so each pass in
		// effect runs only the phases it added.
		for(int j = 0;; j++) {
			for(int i = 0; i < 2; i++) { 
				if(i == 0) {
					// Chopper selection: below 10 games, it fires when totalGames % 5 is 1 (games
					// 1 and 6). From 10 games on, the divisor grows with the square root; for
					// example, 10 games gives 10 % (5 + 3) = 2, so it fires.
					if(GameSettings.totalGames < 10) { 

						if(GameSettings.totalGames % 5 == 1) {
							scenario.Add(ChopperEnumerator());
						}
					}
					if(GameSettings.totalGames >= 10) {  
						if(GameSettings.totalGames % (5 + (int)Mathf.Sqrt(GameSettings.totalGames)) == 2) {
							scenario.Add(ChopperEnumerator());
						}
					}

					scenario.Add(GenerateNormalTruks(20));
					scenario.Add(GenerateDropingTruks(10));
				}
				if(i == 1) {
					// Until three games have been played, the whole second half-pass is skipped,
					// including its Cranes phase.
					if(GameSettings.totalGames < 3) {
						continue;
					}
					scenario.Add(GenerateDropingTruks(25));
				}
				scenario.Add(Cranes(10));
			}

			if(j%2 == 1) {
				scenario.Add(PlaneEnumerator());
				scenario.Add(Cranes(20));
				scenario.Add(GenerateGoldTruks(10));
			}
			else {
				scenario.Add(ChopperEnumerator());
				scenario.Add(Cranes(20));
			}

			foreach(var mode in scenario) { 
				ButtonsControl.inverseControl = false;

				ChestBehaviour.crane = false;
				GenerateChests.generateOnlyGold = false;

				while (mode.MoveNext()){
					yield return mode.Current;
				}
			}
		}
	}
	
	
	IEnumerator GenerationScenarioPursuitRun() {
		// The 45-second pursuit timer is set once. Each loop pass adds a pursuit phase and then,
		// unless hidePursuitJoker is set, a thief-truck phase.
		MobManager.instance.PursuitTimer = 45.0f;

		List<IEnumerator> scenario = new List<IEnumerator>();

		for(;;) {

			scenario.Add(PursuitEnumerator());
			if(!hidePursuitJoker) {
				scenario.Add(ThiefTruck());
			}
			
			foreach(var mode in scenario) { 

				ChestBehaviour.crane = false;
				GenerateChests.generateOnlyGold = false;

								
				while (mode.MoveNext()){
					yield return mode.Current;
				}
			}
		}
		
	}

	IEnumerator GenerationScenarioGoldRun() {
		List<IEnumerator> scenario = new List<IEnumerator>();

		// Normal trucks run once for 20 seconds, and gold-run phases repeat after that. Between
		// phases, only the crane flag is reset here.
		scenario.Add(GenerateNormalTruks2(20));

		for(;;) {
			scenario.Add(GoldrunEnumerator());

			foreach(var mode in scenario) { 

				ChestBehaviour.crane = false;
								
				while (mode.MoveNext()){
					yield return mode.Current;
				}
			}
		}
		
	}



	IEnumerator GenerationScenarioEscapeRun() {
		// Works like the pursuit scenario, but with a 150-second timer and no thief-truck phase.
		MobManager.instance.PursuitTimer = 150.0f;
		
		List<IEnumerator> scenario = new List<IEnumerator>();

		for(;;) {
			scenario.Add(PursuitEnumerator());

			foreach(var mode in scenario) { 
				
				ChestBehaviour.crane = false;
				GenerateChests.generateOnlyGold = false;
				
				while (mode.MoveNext()){
					yield return mode.Current;
				}
			}
		}
		
	}
	
	
	IEnumerator GenerateDropingTruks(float time) {
		yield return DroppingTrucks(time);
		yield return WeitForGenerationEnd();
	}
	
	IEnumerator GenerateGoldTruks(float time) {
		yield return GoldTrucks(time);
		yield return WeitForGenerationEnd();
	}

	IEnumerator GenerateNormalTruks(float time) {
		NormalTrucks();
		yield return new WaitForSeconds(time);
		yield return WeitForGenerationEnd();
	}
	
	IEnumerator GenerateNormalTruks2(float time) {
		NormalTrucks();
		yield return new WaitForSeconds(time);
	}
	
	IEnumerator GeneratePolice(float time) { 
		PolicePatrol();
		yield return new WaitForSeconds(time);
	}

	/// <summary>
	/// Adds one half-second pause only when MobManager reports that generation is off. It does not
	/// keep waiting until generation resumes.
	/// </summary>
	IEnumerator WeitForGenerationEnd() {
		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Requests world list 2 and then polls every second until WorldManager reports that list in
	/// use, which happens only after the current prefab list runs out. Four seconds later, it
	/// starts the wind, triggers the plane boss with bossActive set, and waits frame by frame until
	/// bossActive is cleared. It then stops the wind and calls Achievements.checkAndSet(9).
	/// </summary>
	IEnumerator PlaneEnumerator() {
		WorldManager.instance.currentIndexListaList = 2;

		while(WorldManager.instance.currentIndexListaListIter != 2) {
			yield return new WaitForSeconds(1);
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}

		yield return new WaitForSeconds(4f);

		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}

		SingletonBehaviour<CameraFX>.instance.superWindOn();
		MotherfuckingPlane();

		while(bossActive == true) {
			yield return new WaitForEndOfFrame();
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}

		SingletonBehaviour<CameraFX>.instance.superWindOff();
		Achievements.checkAndSet(9);

	}
	
	/// <summary>
	/// First waits until no mobs remain, calling Nothing each second so the target mode stays
	/// Nothing and the camera stays normal. It then follows the plane phase's list-2 wait,
	/// four-second delay and boss hold, but never turns the wind off.
	/// </summary>
	IEnumerator ChopperEnumerator() {
		while(MobManager.instance.mobCount > 0) { 
			Nothing();
			yield return new WaitForSeconds(1);

		}

		WorldManager.instance.currentIndexListaList = 2;

		while(WorldManager.instance.currentIndexListaListIter != 2) {
			yield return new WaitForSeconds(1);
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}

		yield return new WaitForSeconds(4f);

		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}

		SingletonBehaviour<CameraFX>.instance.superWindOn();
		MotherfuckingChopper();
		
		while(bossActive == true) {
			yield return new WaitForEndOfFrame();
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}
		
		Achievements.checkAndSet(9);
	}

	/// <summary>
	/// After five seconds, switches generation to the thief truck and shows the pursuit camera for
	/// three seconds before going back to the normal camera. The phase ends only when bossActive,
	/// set here, is cleared elsewhere.
	/// </summary>
	IEnumerator ThiefTruck() {
		yield return new WaitForSeconds(5f);
		MobManager.instance.targetGenerationMode = GenerationMode.ThiefTruck;
		ButtonsControl.inverseControl = false;

		GameplayCameraManager.instance.SetPursuitCamera();
		
		bossActive = true;
		yield return new WaitForSeconds(3);


		GameplayCameraManager.instance.SetNormalCamera();

		while(bossActive == true) {
			yield return new WaitForEndOfFrame();
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}
	}
	
	/// <summary>
	/// Uses the dropping-truck world and camera, waits until no mobs remain, and after four seconds
	/// switches to GoldRun. It then returns at once, so the scenario loop adds and starts the next
	/// gold-run phase in the same frame.
	/// </summary>
	IEnumerator GoldrunEnumerator() {
		ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);

		while(MobManager.instance.mobCount > 0) { 
			Nothing();
			yield return new WaitForSeconds(1);
			
		}
		
		yield return new WaitForSeconds(4f);
		MobManager.instance.targetGenerationMode = GenerationMode.GoldRun;

	}
	
	/// <summary>
	/// 1.5 seconds after requesting Pursuit, the world moves to list 2 with inverted controls. The
	/// mob-clearing wait that follows calls Nothing, which replaces the Pursuit target mode and
	/// resets the camera. The phase then waits for list 2 to be in use and holds bossActive until
	/// something else clears it.
	/// </summary>
	IEnumerator PursuitEnumerator() {
		MobManager.instance.targetGenerationMode = GenerationMode.Pursuit;

		GameplayCameraManager.instance.SetPursuitStartCamera();
		SingletonBehaviour<PlayerManager>.instance.Nitro.clearNitro();
		GameplayCameraManager.instance.SetPursuitCamera();

		yield return new WaitForSeconds(1.5f);
		
		ChangeEnviroment_and_Camera(GenerationMode.Pursuit);
		
		while(MobManager.instance.mobCount > 0) { 
			Nothing();
			yield return new WaitForSeconds(1);
			
		}
		
		WorldManager.instance.currentIndexListaList = 2;
		
		while(WorldManager.instance.currentIndexListaListIter != 2) {
			yield return new WaitForSeconds(1);
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}


		
		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}

		SingletonBehaviour<CameraFX>.instance.superWindOn();

		bossActive = true;

		while(bossActive == true) {
			yield return new WaitForEndOfFrame();
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}
		
	}

	
	








	/// <summary>
	/// Repeats only the chopper boss, without the chopper phase's mob wait, and turns the wind off
	/// after each fight.
	/// </summary>
	IEnumerator GenerationScenarioTest() {
		
		for(;;) {
			
			WorldManager.instance.currentIndexListaList = 2;
			
			while(WorldManager.instance.currentIndexListaListIter != 2) {
				yield return new WaitForSeconds(1);
			}

			yield return new WaitForSeconds(4f);

			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}

			SingletonBehaviour<CameraFX>.instance.superWindOn();
			MotherfuckingChopper();
			
			while(bossActive == true) {
				yield return new WaitForEndOfFrame();
				if(!MobManager.instance.generationOn) { 
					yield return new WaitForSeconds(0.5f);
				}
			}
			
			SingletonBehaviour<CameraFX>.instance.superWindOff();
			Achievements.checkAndSet(9);
		}
		
	}

	/// <summary>
	/// The crane setup runs as its own coroutine, alongside this timer and not through the scenario
	/// stepper. The wait is stretched by half below 10 games, so Cranes(20) lasts 30 seconds then.
	/// Afterward, the crane flag is cleared and 2.2 more seconds pass.
	/// </summary>
	IEnumerator Cranes(float time) {
		StartCoroutine(CranesCoroutine());

		if(GameSettings.totalGames < 10) { 
			yield return new WaitForSeconds(time*1.5f);
		}
		else {
			yield return new WaitForSeconds(time);
		}
		
		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}

		ChestBehaviour.crane = false;
		yield return new WaitForSeconds(2.2f);

		if(!MobManager.instance.generationOn) { 
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Stops generation, switches to world list 3, and polls every 0.1 s until at most two mobs
	/// remain. It then sets the crane flag and the normal camera.
	/// </summary>
	IEnumerator CranesCoroutine() {
		MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
		ChangeEnviroment_and_Camera(GenerationMode.Crates);
		
		while(MobManager.instance.mobCount > 2) {
			yield return new WaitForSeconds(0.1f);
			if(!MobManager.instance.generationOn) { 
				yield return new WaitForSeconds(0.5f);
			}
		}
		
		ChestBehaviour.crane = true;
		GameplayCameraManager.instance.SetNormalCamera();
	}
	
	void NormalTrucks() {
		ChangeEnviroment_and_Camera(GenerationMode.NormalTrucks);
		MobManager.instance.targetGenerationMode = GenerationMode.NormalTrucks;
	}
	
	void PolicePatrol() {
		print("Police has been generated");
		ChangeEnviroment_and_Camera(GenerationMode.NormalTrucks);
		MobManager.instance.targetGenerationMode = GenerationMode.PolicePatrol;
	}
	
	void Nothing () {

		GameplayCameraManager.instance.SetNormalCamera();
		MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
	}
	
	YieldInstruction DroppingTrucks(float time) {
		ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);

		MobManager.instance.targetGenerationMode = GenerationMode.DroppingTrucks;
		return new WaitForSeconds(time);
	}
	

	YieldInstruction GoldTrucks(float time) {
		GenerateChests.generateOnlyGold = true;
		ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);

		MobManager.instance.targetGenerationMode = GenerationMode.DroppingTrucks;
		return new WaitForSeconds(time);
	}

    /// <summary>
    /// Stored as 0 or 1 and written to PlayerPrefs on every set. Awake loads it, so the choice
    /// carries over between sessions.
    /// </summary>
    private int _hidePursuitJoker;
    public bool hidePursuitJoker
    {
        get
        {
            return _hidePursuitJoker == 0 ? false : true;
        }
        set
        {
            _hidePursuitJoker = value ? 1 : 0;
            PlayerPrefs.SetInt("HidePursuitJoker", _hidePursuitJoker);
        }
    }

    private int _hideGoldrunTatiana;
    public bool hideGoldrunTatiana
    {
        get
        {
            return _hideGoldrunTatiana == 0 ? false : true;
        }
        set
        {
            _hideGoldrunTatiana = value ? 1 : 0;
            PlayerPrefs.SetInt("HideGoldrunTatiana", _hideGoldrunTatiana);
        }
    }

	public static GamemodeManager instance
	{
		get
		{
			return _instance;
		}
		
	}


	void MotherfuckingPlane() {
		bossActive = true;
		MobManager.instance.targetGenerationMode = GenerationMode.Plane;
	}
	
	void MotherfuckingChopper() {
		bossActive = true;
		MobManager.instance.targetGenerationMode = GenerationMode.Chopper;
	}

	
	/// <summary>
	/// Maps a mode to a world list index: NormalTrucks gives 0 with the normal camera,
	/// DroppingTrucks gives 1 with the dropping camera, Plane, Chopper and Pursuit give 2, and
	/// Crates gives 3. Pursuit also inverts the controls, and any other mode changes nothing.
	/// </summary>
	void ChangeEnviroment_and_Camera(GenerationMode gameModeGoal) {
		Debug.Log("Pursuit ="+ gameModeGoal);

		switch(gameModeGoal) {
		

			case GenerationMode.Plane:

				WorldManager.instance.currentIndexListaList = 2;
				break;
			case GenerationMode.DroppingTrucks:

				GameplayCameraManager.instance.setDroppingCamera();

				WorldManager.instance.currentIndexListaList = 1;
				break;
			case GenerationMode.NormalTrucks:

				GameplayCameraManager.instance.SetNormalCamera();

				WorldManager.instance.currentIndexListaList = 0;
				break;

			case GenerationMode.Crates:

				WorldManager.instance.currentIndexListaList = 3;
				break;
		
			case GenerationMode.Chopper:

				WorldManager.instance.currentIndexListaList = 2;
				break;
			case GenerationMode.Pursuit:
				Debug.Log("Pursuit");
				WorldManager.instance.currentIndexListaList = 2;
				ButtonsControl.inverseControl = true;
				break;
		
		}
	
	}
}
