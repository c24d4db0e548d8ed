/*
 * Checks that LevelsManager builds currentLevel from CurrentMode and the id stored for that mode.
 * It also checks that running a level opens the loading scene, logs a begin event and keeps the
 * highest level reached for each mode. Mode and ids are static, so the first test puts them back
 * when it ends.
 */
using UnityEngine;
using Xunit;

public class LevelsManagerTests
{
    [Fact]
    public void CurrentLevelFollowsTheModeAndThatModesId()
    {
        // The two modes get different ids, endless 2 against career 1, so each assertion shows
        // which id currentLevel read.
        LevelsManager.currentEndlessLevelId = 2;
        LevelsManager.currentCareerLevelId = 1;
        LevelsManager.CurrentMode = LevelMode.Endless;
        Assert.Equal(2, LevelsManager.currentLevel.id);
        Assert.Equal(Level.LevelType.endless, LevelsManager.currentLevel.type);
        Assert.Equal(Level.ScenarioType.Normal, LevelsManager.currentLevel.scenario);

        LevelsManager.CurrentMode = LevelMode.Career;
        Assert.Equal(1, LevelsManager.currentLevel.id);
        Assert.Equal(Level.LevelType.career, LevelsManager.currentLevel.type);
        Assert.Equal(Level.ScenarioType.GoldRun, LevelsManager.currentLevel.scenario);
        // These fields are static and outlive the test, so they go back to Endless and 0 for later
        // tests in the same process.
        LevelsManager.CurrentMode = LevelMode.Endless;
        LevelsManager.currentEndlessLevelId = 0;
        LevelsManager.currentCareerLevelId = 0;
    }

    [Fact]
    public void RunReportsTheBeginOpensTheLoadingSceneAndKeepsTheTopLevelReached()
    {
        TestGame.StartMenu(1);
        LevelsManager.currentEndlessLevelId = 1;
        LevelsManager.currentLevel.Run();
        Engine.Step();
        Assert.Equal(LevelsManager.LoadingName, Application.loadedLevelName);
        // Endless id 1 appears as level_2 in the event and as TopReachedLevel 2, so the reported
        // and stored numbers are the id plus one.
        Assert.Equal(2, LevelsManager.ModeStat.Endless.TopReachedLevel);
        Assert.Contains("[swrve] event gameplay.Endless.level_2.begin {returning_user=false, level_restarted=false}", TestGame.Output.ToString());
        LevelsManager.currentEndlessLevelId = 0;
        // Running the lower id 0 afterwards keeps the stored top at 2 and leaves Career's top at
        // 0.
        LevelsManager.currentLevel.Run();
        Assert.Equal(2, LevelsManager.ModeStat.Endless.TopReachedLevel);
        Assert.Equal(0, LevelsManager.ModeStat.Career.TopReachedLevel);
    }
}
