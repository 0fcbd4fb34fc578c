/*
 * Tests game rules by driving levels and the vehicle shop through the GameTest helpers and
 * checking GameData counters and printed achievement lines. Finish is the shared path: it starts a
 * level, sets the agent's timer, then triggers the destination. The first test compares totals
 * before and after each finish, so earlier finishes in the same loop don't skew the expected
 * deltas.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    static void Finish(int level, int seconds)
    {
        // The timer is set after Play and before the destination hit, so the finish is scored from
        // the given seconds.
        Play(level);
        GameProgress.Agent.mCurrentTimer = seconds;
        Run("hit Destination");
    }

    [Fact]
    public void SkullsFollowTheTimeAndCoinsTheLevelMultiplier()
    {
        // Each row is level, seconds, expected skulls, coin multiplier. For example, {11, 45, 2,
        // 2} means level 11 at 45 seconds gives 2 skulls, so 1000 * 2 * 2 = 4000 coins and 2 * 2 =
        // 4 diamonds. The levels sit on both sides of 10/11, 20/21 and 30/31, where the multiplier
        // steps up.
        int[,] cases = { { 0, 30, 3, 1 }, { 10, 31, 2, 1 }, { 11, 45, 2, 2 }, { 20, 46, 1, 2 }, { 21, 0, 3, 3 }, { 30, 90, 1, 3 }, { 31, 30, 3, 4 }, { 39, 45, 2, 4 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            int coins = GameData.GetTotalCoins(), gems = GameData.GetTotalDiamonds();
            Finish(cases[i, 0], cases[i, 1]);
            Assert.Equal(cases[i, 2], GameData.GetLevelSkulls(cases[i, 0]));
            Assert.Equal(1000 * cases[i, 2] * cases[i, 3], GameData.GetTotalCoins() - coins);
            Assert.Equal(cases[i, 2] * cases[i, 3], GameData.GetTotalDiamonds() - gems);
        }
    }

    [Fact]
    public void UnlockedCountRisesOnAFirstFinishOnly()
    {
        Finish(3, 10);
        Assert.Equal(1, GameData.GetUnlockedLevels());
        Assert.NotEqual(0, GameData.GetLevelLock(4));
        // Replaying level 3 counts as a second mission finish but must not add another unlock.
        Finish(3, 10);
        Assert.Equal(1, GameData.GetUnlockedLevels());
        Assert.Equal(2, GameData.GetMissionFinishes());
        Finish(4, 10);
        Assert.Equal(2, GameData.GetUnlockedLevels());
    }

    [Fact]
    public void UnlockedLevelAchievementsComeAtTheirCounts()
    {
        string[] achievements = { "5_learnerspermit", "7_harshdriver", "8_trailscrewdevotee", "9_trailscrewpro" };
        int[] counts = { 5, 10, 20, 40 };
        for (int i = 0; i < 4; i++)
        {
            // Setting the count one below each threshold means a single first finish is expected
            // to bring it exactly to the threshold.
            GameData.SetUnlockedLevels(counts[i] - 1);
            Finish(counts[i] - 1, 10);
            Assert.Contains("Achievement " + achievements[i] + ": 100%", Printed);
        }
        // None of these thresholds should report an achievement whose name starts with 6.
        Assert.DoesNotContain("Achievement 6", Printed);
    }

    [Fact]
    public void EitherSideOfAnObstacleContactEndsTheRun()
    {
        foreach (bool obstacleSide in new[] { false, true })
            foreach (bool checkpoint in new[] { false, true })
            {
                Play(5);
                if (checkpoint) Run("hit Checkpoint");
                GameObject obstacle = Find("Obstacle");
                if (obstacleSide) obstacle.SendMessage("OnCollisionEnter", new Collision { transform = Player().transform });
                else Player().SendMessage("OnCollisionEnter", new Collision { transform = obstacle.transform });
                Assert.False(GameProgress.Agent.isTimerON);
                // With a checkpoint the popup is expected after 2 seconds rather than 3. Just
                // before that delay neither popup may be open.
                Run(checkpoint ? "wait 1.9" : "wait 2.9");
                Assert.False(Open("mSavemePopup") || Open("mLevelFailedPopup"));
                Run("wait 0.1");
                Assert.True(Open(checkpoint ? "mSavemePopup" : "mLevelFailedPopup"));
            }
    }

    [Fact]
    public void VehicleIsAffordableAtExactlyItsPrice()
    {
        Menu();
        Run("PlayerSelectionHandler.showPopup", "PlayerSelectionHandler.InstantiateVehicle 1");
        // 4999 is one coin short of the 5000 price of vehicle 1.
        GameData.SetTotalCoins(4999);
        Run("PlayerSelectionHandler.OnNext");
        Assert.True(Open("mNotEnoughCoinsPopup"));
        Assert.False(Open("mPurchaseConfirmationPopup"));
        GameData.SetTotalCoins(5000);
        Run("PlayerSelectionHandler.OnNext");
        Assert.True(Open("mPurchaseConfirmationPopup"));
    }

    [Fact]
    public void EachOwnedCountFromTwoToSixReportsItsAchievement()
    {
        string[] achievements = { "1_handsdirty", "2_enthusiast", "3_wallbreaker", "4_themonster", "5_thecollector" };
        Menu();
        Run("PlayerSelectionHandler.showPopup");
        Assert.Equal(1, GameData.GetOwnedVehicles());
        for (int vehicle = 1; vehicle <= 5; vehicle++)
        {
            // Coins are refilled before each purchase so price never blocks it. Buying vehicle n
            // brings the owned count to n + 1.
            GameData.SetTotalCoins(50000);
            Run("PlayerSelectionHandler.InstantiateVehicle " + vehicle, "PlayerSelectionHandler.OnPurchase");
            Assert.Equal(vehicle + 1, GameData.GetOwnedVehicles());
            Assert.Contains("Achievement " + achievements[vehicle - 1] + ": 100%", Printed);
        }
    }
}
