using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    /// <summary>
    /// Uses the world position, so the player's spawn and respawn points can be compared with the
    /// named marker objects.
    /// </summary>
    static Vector3 Position(string name) { return Find(name).transform.position; }
    static bool CanControl() { return Player().GetComponent<RCC_CarControllerV3>().canControl; }
    static bool Particles() { return Player().transform.Find("_ParticleSystems").gameObject.activeSelf; }

    [Fact]
    public void LevelStartCountsTheAttemptSetsTheStageAndSpawnsTheVehicle()
    {
        // Both values are saved before Play, so the spawned clone's name and the diamond counter
        // must come from the saved data and not from defaults.
        GameData.SetCurrentVehicle(4);
        GameData.SetTotalDiamonds(9);
        Play(7);
        Assert.Equal("9", Text("mDisplayDiamonds[1]"));
        Assert.Equal(1, GameData.GetMissionAttempts());
        // The Social stub prints each report as "Score board: value", so this proves the first
        // attempt was sent to the attempts board.
        Assert.Contains("Score trailscrew_missionattempts: 1", Printed);
        // Count splits the printed output on this text, so 3 means exactly three loads since the
        // test began.
        Assert.Equal(3, Count("Interstitial loaded"));
        // Exactly one of the 40 stage objects is active, the one whose index matches the chosen
        // level.
        for (int i = 0; i < 40; i++) Assert.Equal(i == 7, Active("mStages[" + i + "]"));
        Assert.False(Active("TutorialStage"));
        Assert.Equal("Vehicle4(Clone)", Player().name);
        Assert.Equal(Position("mInstantiatePositions[7]"), Player().transform.position);
        Assert.Same(Player(), RCC_Camera.mInstance.playerCar);
        // After 3 seconds the level timer is running and reads 3, so it counts from the level
        // start.
        Run("wait 3");
        Assert.True(GameProgress.Agent.isTimerON);
        Assert.Equal(3, GameProgress.Agent.mCurrentTimer);
    }

    [Fact]
    public void TutorialStartShowsItsStageAndInstruction()
    {
        // Level -1 selects the tutorial, which has its own stage and spawn point.
        Play(-1);
        Assert.True(Active("TutorialStage"));
        Assert.Equal(Position("TutorialInstantiatePoint"), Player().transform.position);
        Assert.True(Active("mTutorialInstructions[0]"));
        Assert.False(Active("mTutorialInstructions[1]"));
        // The argument names the instruction object to dismiss.
        Run("LevelManager.SkipTutorial mTutorialInstructions[0]");
        Assert.False(Active("mTutorialInstructions[0]"));
    }

    [Fact]
    public void CrashBeforeACheckpointFailsTheLevel()
    {
        Play(2);
        // The crash comes at 4 seconds; the timer stops at once, which is why the failed popup
        // shows 00:04.
        Run("wait 4", "crash");
        Assert.True(Particles());
        Assert.False(CanControl());
        Assert.False(GameProgress.Agent.isTimerON);
        // Waiting 2.9 and then 0.1 seconds shows the failed popup appears exactly 3 seconds after
        // the crash, not earlier.
        Run("wait 2.9");
        Assert.False(Open("mLevelFailedPopup"));
        Run("wait 0.1");
        Assert.True(Open("mLevelFailedPopup"));
        Assert.Equal("00:04", Text("LevelFailedHandler/mTimer"));
        Assert.Equal(1, GameData.GetMissionFails());
        Assert.Equal(3, Count("Interstitial shown"));
        // No checkpoint was passed, so no save-me offer is made.
        Assert.False(Open("mSavemePopup"));
    }

    [Fact]
    public void TutorialFailureShowsNoTime()
    {
        Play(-1);
        // Hitting an obstacle counts as a crash; the tutorial has no timer, so its time reads
        // --:--.
        Run("hit Obstacle", "wait 3");
        Assert.True(Open("mLevelFailedPopup"));
        Assert.Equal("--:--", Text("LevelFailedHandler/mTimer"));
    }

    [Fact]
    public void CrashAfterACheckpointOffersSaveMe()
    {
        GameData.SetTotalDiamonds(5);
        Play(3);
        // With a checkpoint passed, the save-me popup comes 2 seconds after the crash, sooner than
        // the 3-second failure delay.
        Run("hit Checkpoint", "crash", "wait 1.9");
        Assert.False(Open("mSavemePopup"));
        Run("wait 0.1");
        Assert.True(Open("mSavemePopup"));
        // The first save-me costs 2 gems: 5 - 2 = 3 remain afterwards.
        Assert.Equal("2", Text("AdvancedSavemeDiamondsText"));
        Run("SaveMeHandler.OnSaveMe");
        Assert.Equal(3, GameData.GetTotalDiamonds());
        Assert.False(Open("mSavemePopup"));
        Assert.Equal(Position("mCheckpoints[3]"), Player().transform.position);
        Assert.True(CanControl());
        Assert.False(Particles());

        // A second crash raises the price to 3, the next step of the ladder.
        Run("wait 3", "crash", "wait 2");
        Assert.Equal("3", Text("AdvancedSavemeDiamondsText"));
        // Moving the car away first makes the later check prove that the video respawned it at
        // checkpoint 3.
        Player().transform.position = Vector3.zero;
        Run("SaveMeHandler.WatchVideo");
        Assert.Contains("Ad shown: rewardedVideo", Printed);
        Assert.Equal(Position("mCheckpoints[3]"), Player().transform.position);
        Assert.True(CanControl());
        Assert.False(Open("mLevelFailedPopup"));
    }

    [Fact]
    public void SaveMeWithoutEnoughGemsOpensTheGemShop()
    {
        GameData.SetTotalDiamonds(1);
        Play(3);
        // With 1 gem the price of 2 cannot be paid: the gem shop opens over the still-open save-me
        // popup, no gems are spent and control stays off.
        Run("hit Checkpoint", "hit Obstacle", "wait 2", "SaveMeHandler.OnSaveMe");
        Assert.True(Open("mShopPopup"));
        Assert.True(Active("mDiamondItems"));
        Assert.True(Open("mSavemePopup"));
        Assert.Equal(1, GameData.GetTotalDiamonds());
        Assert.False(CanControl());
    }

    [Fact]
    public void SaveMePriceClimbsTheLadder()
    {
        Play(0);
        // Each showing raises the price: 2, 3, 5, 10, 15, 20, then 25, where it stays; only the
        // first showing (price 2) uses the primary button.
        foreach (string price in new[] { "2", "3", "5", "10", "15", "20", "25", "25" })
        {
            Run("SaveMeHandler.showPopup");
            Assert.Equal(price, Text("AdvancedSavemeDiamondsText"));
            Assert.Equal(price == "2", Active("PrimaryButtonObj"));
            Assert.Equal(price != "2", Active("SecondaryButtonObj"));
            Run("SaveMeHandler.ClosePopup", "wait 3");
        }
    }

    [Fact]
    public void DestinationCompletesTheLevelWithRewards()
    {
        Play(25);
        // Finishing level 25 at 40 seconds pays 6000 coins, 6 gems and 2 skulls, each added to
        // both the current and the overall totals.
        Run("wait 40", "hit Destination");
        Assert.True(Open("mLevelFinishedPopup"));
        Assert.False(CanControl());
        Assert.Equal("00:40", Text("LevelCompletedHandler/mTimer"));
        Assert.Equal("6000", Text("CoinsEarned"));
        Assert.Equal("6", Text("DiamondsEarned"));
        Assert.Equal(new[] { 6000, 6000, 6, 6, 2, 2 }, new[] { GameData.GetTotalCoins(), GameData.GetOverallCoins(),
            GameData.GetTotalDiamonds(), GameData.GetOverallDiamonds(), GameData.GetLevelSkulls(25), GameData.GetOverallSkulls() });
        // Completing level 25 unlocks level 26 and raises the unlocked count from 0 to 1.
        Assert.NotEqual(0, GameData.GetLevelLock(26));
        Assert.Equal(1, GameData.GetUnlockedLevels());
        Assert.Equal(1, GameData.GetMissionFinishes());
        Assert.Equal(1, GameData.GetRateTime());
        Assert.Contains("Score trailscrew_gameprogress: 2", Printed);
        Assert.Equal(3, Count("Interstitial shown"));

        // Stars appear one at a time: the first by 0.5 seconds after finishing, the second by 1.5
        // seconds, while the third is still hidden then.
        Run("wait 0.5");
        Assert.True(Active("mStarObj[0]"));
        Assert.False(Active("mStarObj[1]"));
        Run("wait 1");
        Assert.True(Active("mStarObj[1]"));
        Assert.False(Active("mStarObj[2]"));
    }

    [Fact]
    public void TutorialDestinationMarksItPlayedAndUnlocksLevelZero()
    {
        Play(-1);
        // Finishing the tutorial pays 1000 coins and 1 gem and unlocks level 0 without counting an
        // unlocked level.
        Run("wait 50", "hit TutorialDestination");
        Assert.True(Open("mLevelFinishedPopup"));
        Assert.Equal("--:--", Text("LevelCompletedHandler/mTimer"));
        Assert.Equal(1, GameData.GetTutorialLevelPlayed());
        Assert.NotEqual(0, GameData.GetLevelLock(0));
        Assert.Equal(0, GameData.GetUnlockedLevels());
        Assert.Equal(1000, GameData.GetTotalCoins());
        Assert.Equal(1, GameData.GetTotalDiamonds());
    }

    [Fact]
    public void AfterALevelTheButtonsGoHomeRetryOrOnToLevelSelection()
    {
        Play(1);
        // Retrying counts a second attempt and closes the finished popup.
        Run("hit Destination", "GameManager.OnRetryLevel");
        Assert.Equal(2, GameData.GetMissionAttempts());
        Assert.False(Open("mLevelFinishedPopup"));
        Run("GameManager.OnHomeScreen");
        Assert.True(Open("MenuPopup"));
        // Going home loads build index 0, the menu scene.
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        // Selecting a level from the menu and then choosing next level opens level selection in
        // place of the menu.
        Run("LevelSelectionHandler.OnLevelSelect 1", "GameManager.OnNextLevel");
        Assert.True(Open("LevelSelectionPopup"));
        Assert.False(Open("MenuPopup"));
    }
}
