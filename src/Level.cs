using UnityEngine;

public class Level
{
	public enum ScenarioType
	{
		Normal,
		PursuitRun,
		GoldRun,
		EscapeRun,
		Test
	}

	public enum LevelType
	{
		career,
		endless
	}

	public int id;
	public string scene_name;
	public ScenarioType scenario;
	public LevelType type;

	public static bool restarted;

	public Level(int id, string scene_name, LevelType type, ScenarioType scenario)
	{
		this.id = id;
		this.scene_name = scene_name;
		this.type = type;
		this.scenario = scenario;
	}

	public void Run()
	{
		restarted = !LevelsManager.IsInMainMenu;
		LevelsManager.ModeStat stat = type == LevelType.career ? LevelsManager.ModeStat.Career : LevelsManager.ModeStat.Endless;
		if (stat.TopReachedLevel < id + 1)
			stat.TopReachedLevel = id + 1;
		SingletonBehaviour<SWRVE_EventsManager>.instance.LevelBegins();
		Application.LoadLevel(LevelsManager.LoadingName);
	}

	public void End()
	{
		SingletonBehaviour<SWRVE_EventsManager>.instance.LevelEnds(!SingletonBehaviour<PlayerManager>.instance.killed);
	}

	public static void SaveStars(int stars)
	{
		Level level = LevelsManager.currentLevel;
		string key = "stars_" + level.type + "_" + level.id;
		GameSettings.lastStars = stars;
		GameSettings.Stars_BestScore = stars;
		if (stars > PlayerPrefs.GetInt(key, 0))
			PlayerPrefs.SetInt(key, stars);
	}
}
