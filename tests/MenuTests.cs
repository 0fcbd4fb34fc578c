/*
 * Tests the menu scene screen by screen: each test loads the menu on a chosen screen, sometimes
 * after changing saved values, the network, the platform or the screen size, then calls handlers
 * by command and checks popups, positions, textures, texts and printed output. The cases cover the
 * splash and sign-in, leaderboards and achievements, vehicle purchase, level selection, the shop
 * and reward videos, options, volume, stats, credits, reset, the rate prompt, outside links and
 * the currency display.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashShowsMessagesThenOpensTheMenu()
    {
        // The version text is "v " followed by Application.version, which is "1.0" in the stub.
        Menu("Splash");
        Assert.Equal("Loading...", Text("mInfo"));
        Assert.Equal("v 1.0", Text("mVersion"));
        Run("wait 1");
        Assert.Equal("Connecting to Game Services", Text("mInfo"));
        // After 1 + 4.9 seconds the menu is still closed; it opens once 6 seconds have passed
        // since launch.
        Run("wait 4.9");
        Assert.False(Open("MenuPopup"));
        Run("wait 0.1");
        Assert.True(Open("MenuPopup"));
        Assert.False(Open("SpashScreenPopup"));
    }

    [Fact]
    public void WithoutNetworkTheSplashEndsOnNoInternetUntilARetry()
    {
        // The network goes off before the menu loads, so the sign-in made at launch fails; the
        // Social stub succeeds only while the device's network is reachable.
        Run("net off");
        Menu("Splash");
        Run("wait 6");
        Assert.True(Open("noInterNetPopUp"));
        Assert.False(Open("MenuPopup"));
        // A retry needs the network back on and the full 6 seconds again before the menu opens.
        Run("net on", "InternetConnectionHandler.RetryInternetConnection", "wait 6");
        Assert.True(Open("MenuPopup"));
        Assert.False(Open("noInterNetPopUp"));
    }

    [Fact]
    public void MainMenuSlidesButtonsAndHighlightsOne()
    {
        Menu();
        // Closing the menu slides the start button out to x = -1024 and the title to x = 1600;
        // opening it again brings the start button back to 0.
        Run("MenuHandler.ClosePopup");
        Assert.False(Open("MenuPopup"));
        Assert.Equal(-1024, Find("mStartObj").transform.localPosition.x);
        Assert.Equal(1600, Find("mTitleObj").transform.localPosition.x);
        Run("MenuHandler.showPopup", "MenuButtonsHandler.HighlightButton 3");
        Assert.True(Open("MenuPopup"));
        Assert.Equal(0, Find("mStartObj").transform.localPosition.x);
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i == 3, Active("FlareObj[" + i + "]"));
            // Only the highlighted button shows its flare, and its text's green channel drops to
            // 0.8 while the others stay at 1.
            Assert.Equal(i == 3 ? 0.8f : 1f, Find("mButtonText[" + i + "]").GetComponent<Text>().color.g);
        }
    }

    [Fact]
    public void SignedInLeaderboardsAndAchievementsShowWhatWasReported()
    {
        // Play(0) signs in with the network on and reports the first attempt, which the
        // leaderboard view prints as "board value".
        Play(0);
        Run("GameManager.OnHomeScreen", "MenuHandler.OnLeaderboardSelect", "MenuHandler.OnAchievementSelect");
        Assert.Contains("Leaderboards: ", Printed);
        Assert.Contains("trailscrew_missionattempts 1", Printed);
        Assert.Contains("Achievements: ", Printed);
        Assert.False(Open("LeaderboardsNotReadyPopup") || Open("AchievementssNotReadyPopup"));
    }

    [Fact]
    public void SignInFailingLeadsToTheNotReadyPopups()
    {
        Run("net off");
        Menu();
        // Turning the network back on after launch does not sign in again, so both buttons open
        // their not-ready popups and nothing is listed.
        Run("net on", "MenuHandler.OnLeaderboardSelect", "MenuHandler.OnAchievementSelect");
        Assert.True(Open("LeaderboardsNotReadyPopup"));
        Assert.True(Open("AchievementssNotReadyPopup"));
        Assert.DoesNotContain("Leaderboards: ", Printed);
        // The popup to close is passed by name.
        Run("UnityAdsManager.closePopUp LeaderboardsNotReadyPopup");
        Assert.False(Open("LeaderboardsNotReadyPopup"));
    }

    [Fact]
    public void VehicleSelectionShowsBuysAndMovesOn()
    {
        Menu();
        Run("PlayerSelectionHandler.showPopup");
        Assert.True(Active("mVehicleNames[0]"));
        // Vehicle 0 starts selected: its button uses the highlight texture, and the locked overlay
        // sits off screen at x = -1244.
        Assert.Equal("mHighlightButtonTexture", Find("mSelectVehicleButtons[0]").GetComponent<RawImage>().texture.name);
        Assert.Equal(0.34f, Find("mVehicleSpecificationValues[1]").GetComponent<Image>().fillAmount);
        Assert.Equal(-1244, Find("mVehicleLockedObj").transform.localPosition.x);
        Assert.Equal("Next", Text("mNextText"));

        // Vehicle 2 is locked: the overlay moves to x = 0 and the next button shows its price,
        // 10000, which 0 coins cannot pay.
        Run("PlayerSelectionHandler.InstantiateVehicle 2");
        Assert.False(Active("mVehicleNames[0]"));
        Assert.Equal("mNormalButonTexture", Find("mSelectVehicleButtons[0]").GetComponent<RawImage>().texture.name);
        Assert.Equal(0.87f, Find("mVehicleSpecificationValues[3]").GetComponent<Image>().fillAmount);
        Assert.Equal(0, Find("mVehicleLockedObj").transform.localPosition.x);
        Assert.Equal("10000", Text("mNextText"));
        Run("PlayerSelectionHandler.OnNext");
        Assert.True(Open("mNotEnoughCoinsPopup"));

        // With 12000 coins the purchase leaves 12000 - 10000 = 2000, unlocks vehicle 2 and raises
        // owned vehicles to 2.
        GameData.SetTotalCoins(12000);
        Run("PlayerSelectionHandler.OnNext", "PlayerSelectionHandler.OnPurchase");
        Assert.True(Open("mPurchaseConfirmationPopup"));
        Assert.Equal(2000, GameData.GetTotalCoins());
        Assert.NotEqual(0, GameData.GetPlayerLock(2));
        Assert.Equal(2, GameData.GetOwnedVehicles());
        // The first purchase is reported as a full achievement in the Social stub's "Achievement
        // id: progress%" format.
        Assert.Contains("Achievement 1_handsdirty: 100%", Printed);
        Assert.Equal("Next", Text("mNextText"));

        // Now that vehicle 2 is owned, Next opens level selection and saves it as the current
        // vehicle.
        Run("PlayerSelectionHandler.OnNext");
        Assert.True(Open("LevelSelectionPopup"));
        Assert.False(Open("PlayerSelectionPopup"));
        Assert.Equal(2, GameData.GetCurrentVehicle());
    }

    [Fact]
    public void LevelSelectionShowsLocksAndSkullsThenLoadsTheLevel()
    {
        // Levels 0 and 1 are unlocked, level 1 has 2 skulls and the tutorial is marked played
        // before the screen loads.
        GameData.SetLevelLock(0);
        GameData.SetLevelLock(1);
        GameData.SetLevelSkulls(1, 2);
        GameData.SetTutorialLevelPlayed(1);
        Menu("LevelSelection");
        Assert.True(Open("LevelSelectionPopup"));
        Assert.False(Active("mLevelLocks[1]"));
        Assert.True(Active("mLevelLocks[2]"));
        for (int i = 0; i < 3; i++)
        {
            // Skull row 0 shows all three skulls, row 2 shows the first two and row 1 shows none.
            Assert.True(Find("mLevelSkulls[0]").transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i < 2, Find("mLevelSkulls[2]").transform.GetChild(i).gameObject.activeSelf);
            Assert.False(Find("mLevelSkulls[1]").transform.GetChild(i).gameObject.activeSelf);
        }

        // Called directly rather than through Run, so no frame passes: the loading image and
        // interstitial are checked before the scene change.
        LevelSelectionHandler.mInstance.OnLevelSelect(1);
        Assert.Equal(1, GameData.GetCurrentLevel());
        Assert.True(Active("loadingImg"));
        Assert.Contains("Interstitial shown", Printed);
        // The scene manager stub loads on the next frame, so only after this step is build index 1
        // active.
        Engine.Step(0);
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ShopOpensOnTheChosenTab()
    {
        Menu();
        // The coin list is scrolled to x = 300 beforehand; opening the Coins tab resets x to 0 and
        // keeps y = 40.
        Find("CoinContent").GetComponent<RectTransform>().anchoredPosition = new Vector2(300, 40);
        Run("ShopHandler.showPopup Packages");
        Assert.True(Open("mShopPopup"));
        Assert.True(Active("mPackageItems") && !Active("mCoinItems") && !Active("mDiamondItems"));
        Assert.Equal("mHighlightedTex", Find("mPackagesButton").GetComponent<RawImage>().texture.name);
        Assert.Equal("mNormalTex", Find("mCoinsButton").GetComponent<RawImage>().texture.name);
        Run("ShopHandler.showPopup Coins");
        Assert.True(Active("mCoinItems") && !Active("mPackageItems"));
        Assert.Equal(new Vector2(0, 40), Find("CoinContent").GetComponent<RectTransform>().anchoredPosition);
        Run("ShopHandler.ClosePopup");
        Assert.False(Open("mShopPopup"));
    }

    [Fact]
    public void RewardVideosPayCoinsOrAGem()
    {
        Menu();
        // A coin video pays 1000 and a gem video pays 1, each added to the current and overall
        // totals.
        Run("ShopHandler.showPopup Coins", "UnityAdsManager.WatchAgain Coins");
        Assert.Equal(1000, GameData.GetTotalCoins());
        Assert.Equal(1000, GameData.GetOverallCoins());
        Assert.True(Open("popUpOnGetCoins"));
        Run("UnityAdsManager.WatchAgain Diamonds");
        Assert.Equal(1, GameData.GetTotalDiamonds());
        Assert.Equal(1, GameData.GetOverallDiamonds());
        Assert.True(Open("popUpOnGetDiamonds"));
        Run("UnityAdsManager.WatchAgain Packages");
        // While the shop is open, the Packages video adds nothing: the sum stays 1000 + 1.
        Assert.Equal(1001, GameData.GetTotalCoins() + GameData.GetTotalDiamonds());
        Run("ShopHandler.ClosePopup", "UnityAdsManager.WatchAgain Packages");
        // With the shop closed, the Packages video pays exactly one reward: either 1000 more coins
        // or 1 more gem, never both.
        Assert.True(GameData.GetTotalCoins() == 2000 ^ GameData.GetTotalDiamonds() == 2);

        Run("UnityAdsManager.ShowUnityAd");
        Assert.Contains("Ad shown: video", Printed);
        // Saving NoAds as "true" stops further video ads, so the second call prints no new ad.
        PlayerPrefs.SetString("NoAds", "true");
        Run("UnityAdsManager.ShowUnityAd");
        Assert.Equal(1, Count("Ad shown: video"));
    }

    [Fact]
    public void RewardVideosFailWithoutNetwork()
    {
        Menu();
        // Without network the reward video fails: the fail popup opens and no coins are paid.
        Run("net off", "ShopHandler.showPopup Coins", "UnityAdsManager.WatchAgain Coins");
        Assert.True(Open("popUpOnRewardFail"));
        Assert.False(Open("popUpOnGetCoins"));
        Assert.Equal(0, GameData.GetTotalCoins());
    }

    [Fact]
    public void OptionsOpenCloseAndLinkThePrivacyPolicy()
    {
        Menu();
        Run("OptionsHandler.showPopup");
        Assert.True(Open("mOptionsPopup"));
        Run("OptionsHandler.OnPrivacyPolicy", "OptionsHandler.ClosePopup");
        Assert.Contains("Open URL: http://www.studio.example/privacypolicy.html", Printed);
        Assert.False(Open("mOptionsPopup"));
        // Closing the options slides the reset button out to x = 1024.
        Assert.Equal(1024, Find("mResetButton").transform.localPosition.x);
    }

    [Fact]
    public void SliderSetsTheVolumeAndIconsAndIsSaved()
    {
        Menu();
        // Volume 0 mutes the listener, switches both icons to their off textures and saves 0.
        Run("slide 0");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("MusicOffGUI", Find("MusicIconObj").GetComponent<RawImage>().texture.name);
        Assert.Equal("SoundOffGUI", Find("SoundIconObj").GetComponent<RawImage>().texture.name);
        Assert.Equal(0, GameData.GetMusicVolume());
        Run("slide 0.5");
        Assert.Equal("MusicOnGUI", Find("MusicIconObj").GetComponent<RawImage>().texture.name);
        Assert.Equal("SoundOnGUI", Find("SoundIconObj").GetComponent<RawImage>().texture.name);
        // Reloading the menu restores 0.5 from the saved value to both the slider and the
        // listener.
        Menu();
        Assert.Equal(0.5f, Find("MusicSlider").GetComponent<Slider>().value);
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void StatsShowFlooredPercentAndTotals()
    {
        GameData.SetUnlockedLevels(13);
        GameData.SetOwnedVehicles(5);
        GameData.SetOverallCoins(4200);
        GameData.SetOverallDiamonds(12);
        GameData.SetOverallSkulls(30);
        GameData.SetMissionAttempts(9);
        GameData.SetMissionFinishes(6);
        GameData.SetMissionFails(3);
        Menu();
        Run("StatsHandler.showPopup");
        Assert.True(Open("mPStatsPopup"));
        // 13 of 40 levels is 32.5%, shown floored as 32%; 5 owned vehicles gives 83%, which
        // matches 5 of 6 (83.3%).
        Assert.Equal("32%", Text("GameProgressPercentText"));
        Assert.Equal("83%", Text("OwnedVehiclesPercentText"));
        // The fill uses the unfloored fraction, 0.325.
        Assert.Equal(13 / 40f, Find("GameprogressFill").GetComponent<Image>().fillAmount);
        Assert.Equal(new[] { "4200", "12", "30", "9", "6", "3" }, new[] { Text("OverallCoinsCollected"), Text("OverallDiamondsCollected"),
            Text("OverallSkullsCollected"), Text("MissionAttempts"), Text("MissionFinishes"), Text("MissionFails") });
        Run("StatsHandler.ClosePopup");
        Assert.False(Open("mPStatsPopup"));
    }

    [Fact]
    public void CreditsReturnToTheTopAfterATenthOfASecond()
    {
        Menu();
        // The credits are scrolled to (5, 800) first; y stays 800 until 0.1 seconds pass, then
        // returns to 0 while x stays 5.
        Find("mContent").GetComponent<RectTransform>().anchoredPosition = new Vector2(5, 800);
        Run("CreditsHandler.showPopup");
        Assert.True(Open("CreditsPopup"));
        Assert.Equal(800, Find("mContent").GetComponent<RectTransform>().anchoredPosition.y);
        Run("wait 0.1");
        Assert.Equal(new Vector2(5, 0), Find("mContent").GetComponent<RectTransform>().anchoredPosition);
        Run("CreditsHandler.ClosePopup");
        Assert.False(Open("CreditsPopup"));
    }

    [Fact]
    public void ResetWipesSavedValuesAndReloads()
    {
        GameData.SetTotalCoins(900);
        GameData.SetLevelLock(3);
        Menu();
        // Resetting wipes saved coins and level locks and reloads the menu, so the menu load is
        // printed twice: once at the start and once after the reset.
        Run("GameResetHandler.showPopup", "GameResetHandler.OnReset");
        Assert.Equal(0, GameData.GetTotalCoins());
        Assert.Equal(0, GameData.GetLevelLock(3));
        Assert.Equal(2, Count("Scene loaded: Menu"));
        Assert.Equal("0", Text("mDisplayCoins[0]"));
    }

    [Fact]
    public void RatePromptShowsAfterThreeFinishesUntilRated()
    {
        // A count of exactly 3 at menu load shows the prompt and resets the count to 0.
        GameData.SetRateTime(3);
        Menu();
        Assert.True(Open("mRatePopup"));
        Assert.Equal(0, GameData.GetRateTime());
        // On Android, rating opens the store page; once the player has rated, a later count of 3
        // shows no prompt.
        Run("platform Android", "RateUsHandler.Rate", "RateUsHandler.CloseRateUsPopUp");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID", Printed);
        Assert.False(Open("mRatePopup"));
        GameData.SetRateTime(3);
        Menu();
        Assert.False(Open("mRatePopup"));
    }

    [Fact]
    public void RatePromptNeedsExactlyThree()
    {
        foreach (int count in new[] { 2, 4 })
        {
            // Counts of 2 and 4 neither prompt nor reset, so only exactly 3 triggers it.
            GameData.SetRateTime(count);
            Menu();
            Assert.False(Open("mRatePopup"));
            Assert.Equal(count, GameData.GetRateTime());
        }
    }

    [Fact]
    public void AdditionalContentMovesButtonsAndLinksOpen()
    {
        Menu();
        Run("AdditionalContentHandler.showPopup");
        Assert.True(Open("AdditionalContentPopup"));
        // Opening the additional content puts the rate button at y = 0; closing it moves that
        // button to y = -276 and the other link to x = 1492.
        Assert.Equal(0, Find("mRateObj").transform.localPosition.y);
        Run("AdditionalContentHandler.ClosePopup");
        Assert.False(Open("AdditionalContentPopup"));
        Assert.Equal(-276, Find("mRateObj").transform.localPosition.y);
        Assert.Equal(1492, Find("mLinkedinObj").transform.localPosition.x);

        // On the Linux default platform the game link opens nothing, while the social link opens
        // on any platform.
        Run("GameMenu.PrimalHunt", "GameMenu.TwitterLink");
        Assert.DoesNotContain("primalhunt", Printed);
        Assert.Contains("Open URL: https://twitter.com/ExampleStudio", Printed);
        // The store page opened depends on the platform: the Android store on Android, the Apple
        // store on iPhone.
        Run("platform Android", "GameMenu.PrimalHunt", "platform IPhonePlayer", "GameMenu.LikeTrailCrew");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.primalhunt&hl=en", Printed);
        Assert.Contains("Open URL: https://itunes.apple.com/us/app/trails-crew/id1000000003?ls=1&mt=8", Printed);
    }

    [Fact]
    public void CurrencyTipsAndNarrowScreens()
    {
        GameData.SetTotalCoins(750);
        GameData.SetTotalDiamonds(8);
        // 1024x768 gives an aspect of 4:3 (1.33) instead of 16:9 (1.78); the menu then widens the
        // camera to 70 degrees, and back at 1920x1080 it returns to 60.
        Run("screen 1024 768");
        Menu();
        // At load, coin counter 1 and diamond counter 0 show the saved totals; after
        // UpdateCurrency, coin counter 0 shows the new value.
        Assert.Equal("750", Text("mDisplayCoins[1]"));
        Assert.Equal("8", Text("mDisplayDiamonds[0]"));
        Assert.Equal("Unlock highest rank vehicles for better handling", Text("TipText"));
        Assert.Equal(70, Camera.main.fieldOfView);
        GameData.SetTotalCoins(20);
        Run("GameMenu.UpdateCurrency");
        Assert.Equal("20", Text("mDisplayCoins[0]"));
        Run("screen 1920 1080");
        Menu();
        Assert.Equal(60, Camera.main.fieldOfView);
    }
}
