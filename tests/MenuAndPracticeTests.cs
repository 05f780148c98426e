/*
 * Covers the main-menu buttons other than Play, store purchases that remove ads, the exit prompt,
 * dialogs opened straight through UIManager, and practice mode with its four vehicles. Tests mix
 * host commands with direct calls into the game's singletons and store events, then check the
 * rendered text, the PlayerPrefsX flag and the ad stub's counters. StartPractice ends with the
 * info dialog closed, so practice tests can drive at once.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The main menu's other buttons, the screens no script opens, and practice mode.</summary>
public class MenuAndPracticeTests : GameTest
{
    [Fact]
    public void RateUsButtonsAndTheTenthMainMenuVisit()
    {
        // Yes opens the rating page and returns to the menu, No opens a feedback mail and Later
        // just returns. The loop counter numbers main-menu arrivals from 5, counting the start and
        // the three RateUs returns as the first four; the tenth arrival shows RateUs in place of
        // the menu.
        Assert.Contains("screen RateUs | buttons RateUsYesBtn, RateUsLaterBtn, RateUsNoBtn\n", Do("click MainMenu/RateUsBtn"));
        string yes = Do("click RateUs/RateUsYesBtn");
        Assert.Contains("opened https://store.example/rate-us", yes);
        Assert.Contains("screen MainMenu", yes);
        Assert.Contains("opened mailto:support@gamestudio.example?subject=Feeback&body=", Do("click MainMenu/RateUsBtn", "click RateUs/RateUsNoBtn"));
        Assert.Contains("screen MainMenu", Do("click MainMenu/RateUsBtn", "click RateUs/RateUsLaterBtn"));
        for (int visit = 5; visit <= 9; visit++) Assert.Contains("screen MainMenu", Do("click MainMenu/PlayBtn", "click GameMode/BackBtn"));
        string tenth = Do("click MainMenu/PlayBtn", "click GameMode/BackBtn");
        Assert.Contains("screen RateUs", tenth);
        Assert.DoesNotContain("screen MainMenu", tenth);
    }

    [Fact]
    public void HelpScreenHidesTheBannerWhileOpen()
    {
        string help = Do("click MainMenu/HelpBtn");
        Assert.Contains("screen HelpScreen | buttons HideHelpScreenBtn | images HelpPicture=Help", help);
        Assert.Contains("banner hidden", help);
        string back = Do("click HelpScreen/HideHelpScreenBtn");
        Assert.DoesNotContain("screen HelpScreen", back);
        Assert.Contains("banner shown", back);
    }

    [Fact]
    public void MoreFunOpensTheDeveloperPage()
    {
        Assert.Contains("opened https://ads.example/more-fun", Do("click MainMenu/MoreFunBtn"));
    }

    [Fact]
    public void RemoveAdsIsRefusedUnpaidAndRestoreIsNotOfferedHere()
    {
        // With no purchase, RemoveAds leaves the banner up and the remove-ads flag false, and the
        // store raises exactly one unexpected-error event, collected by the handler added here.
        // The host refuses a click on RestoreBtn, so that button is not offered on this screen.
        var errors = new List<string>();
        StoreEvents.OnUnexpectedErrorInStore += errors.Add;
        string shown = Do("click MainMenu/RemoveAdsBtn");
        Assert.Contains("banner shown", shown);
        Assert.False(PlayerPrefsX.GetBool("jetfighter_remove_ads"));
        Assert.Single(errors);
        Assert.Contains("refused: MainMenu/RestoreBtn", Do("click MainMenu/RestoreBtn"));
    }

    [Fact]
    public void OnlyTheFirstPurchaseIdRemovesTheAdsAndOnlyOnce()
    {
        // An item with another id leaves the flag false, while goods[0] sets it and hides the
        // banner. With the banner then shown by hand, a repeat purchase of goods[0] leaves it
        // shown, so the removal acts once. A later menu visit keeps the banner hidden and adds
        // nothing to the stub's list of shown ads.
        var other = new LifetimeVG("Other", "", "other_item", null);
        StoreEvents.OnMarketPurchase(other, "", new Dictionary<string, string>());
        Assert.False(PlayerPrefsX.GetBool("jetfighter_remove_ads"));
        StoreEvents.OnMarketPurchase(Soomla.SoomlaTest.goods[0], "", new Dictionary<string, string>());
        Assert.True(PlayerPrefsX.GetBool("jetfighter_remove_ads"));
        Assert.Contains("banner hidden", Do());
        ConsoliAds.Instance.ShowBanner();
        StoreEvents.OnMarketPurchase(Soomla.SoomlaTest.goods[0], "", new Dictionary<string, string>());
        Assert.True(ConsoliAds.Instance.bannerShown);
        ConsoliAds.Instance.HideBanner();
        int shownAds = ConsoliAds.Instance.shown.Count;
        Assert.Contains("banner hidden", Do("click MainMenu/PlayBtn", "click GameMode/BackBtn"));
        Assert.Equal(shownAds, ConsoliAds.Instance.shown.Count);
    }

    [Fact]
    public void EscapeAsksToExitAndYesCloses()
    {
        // Escape on the menu opens the exit prompt. No returns to the menu, and Yes ends the game,
        // which the host reports in its text and in Ended.
        Assert.Contains("screen ExitGame | buttons ExitYesBtn, ExitNoBtn\n", Do("key Escape"));
        string no = Do("click ExitGame/ExitNoBtn");
        Assert.Contains("screen MainMenu", no);
        Assert.DoesNotContain("screen ExitGame", no);
        Assert.Contains("game closed", Do("key Escape", "click ExitGame/ExitYesBtn"));
        Assert.True(game.Ended);
    }

    [Fact]
    public void ScreensNoScriptOpensWorkThroughTheUIManager()
    {
        // MainMenuTap and RewardedVideoDialog are shown by calling UIManager directly. From the
        // rewarded dialog, watching sets 60 s and resumes play, the cross opens the fail dialog
        // with time stopped, and MainMenuBtn returns to the menu.
        UIManager.Instance.ShowUIElement(UIElementName.mainMenuTap);
        Assert.Contains("screen MainMenuTap | buttons PlayBtn\n", Do());
        string menu = Do("click MainMenuTap/PlayBtn");
        Assert.Contains("screen MainMenu", menu);
        Assert.DoesNotContain("screen MainMenuTap", menu);

        StartLevel(2);
        UIManager.Instance.ShowUIElement(UIElementName.rewardedVideoDialog);
        Assert.Contains("screen RewardedVideoDialog | buttons MainMenuBtn, WatchVideoBtn, CrossBtn", Do());
        Assert.Contains("time left 60 s\nscreen GamePlayScreen", Do("click RewardedVideoDialog/WatchVideoBtn"));
        UIManager.Instance.ShowUIElement(UIElementName.rewardedVideoDialog);
        string cross = Do("click RewardedVideoDialog/CrossBtn");
        Assert.Contains("screen GameFailDialog", cross);
        Assert.Contains("time stopped", cross);
        UIManager.Instance.ShowUIElement(UIElementName.rewardedVideoDialog);
        Assert.Contains("screen MainMenu |", Do("click RewardedVideoDialog/MainMenuBtn"));
    }

    [Theory]
    [InlineData(1, "PlowTruck")]
    [InlineData(2, "RoadRoller")]
    [InlineData(3, "DumpTruck")]
    [InlineData(4, "WaterTanker")]
    public void PracticeDrivesTheChosenVehicle(int button, string truck)
    {
        // Choosing a vehicle lights its matching Glow image, and Back returns to the mode screen.
        // Once started, the chosen truck is the one driven, the main camera follows its first
        // child, and it can reach M_Map.
        Do("click MainMenu/PlayBtn", "click GameMode/PracticeBtn", "click GameMode/PlayBtn");
        Assert.Contains("images Glow" + button + "=Glow", Do("click PracticeMode/VehicleBtn" + button));
        Assert.Contains("screen GameMode", Do("click PracticeMode/BackBtn"));
        string free = StartPractice(button);
        Assert.Contains("status LEVEL_PLAY | mode PRACTICE_MODE", free);
        Assert.Contains("driving " + truck, free);
        Assert.Same(GameObject.Find(truck).transform.GetChild(0), GameObject.Find("MainCamera").GetComponent<CameraFollow>().playerCar);
        Assert.Contains(truck + " reached M_Map", Do("drive " + truck + " M_Map"));
    }

    [Theory]
    [InlineData(4, "WaterTanker")]
    [InlineData(2, "RoadRoller")]
    public void PatchingTheRoadTo96ShowsTheBackParkAlert(int button, string truck)
    {
        // The road roller's first pass from WaterPatches to Patch96 leaves progress at 0/96. After
        // it has driven over ConreteOnRoad, which leaves a Concrete object, the same pass reaches
        // 96/96, as the water tanker does directly. Full progress opens the back-park alert with
        // time stopped, and closing it lets time run again.
        StartPractice(button);
        if (truck == "RoadRoller")
        {
            Assert.Contains("LevelProgressSlider=0/96", Do("drive RoadRoller WaterPatches", "drive RoadRoller Patch96"));
            Do("drive RoadRoller ConreteOnRoad");
            Assert.NotNull(GameObject.Find("Concrete"));
        }
        string alert = Do("drive " + truck + " WaterPatches", "drive " + truck + " Patch96");
        Assert.Contains("LevelProgressSlider=96/96", alert);
        Assert.Contains("screen BackParkAlertDialog | buttons HideInfoDialogButton\n", alert);
        Assert.Contains("time stopped", alert);
        string back = Do("click BackParkAlertDialog/HideInfoDialogButton");
        Assert.Contains("screen GamePlayScreen", back);
        Assert.DoesNotContain("time stopped", back);
    }

    [Fact]
    public void DumpTruckAtTheUnloadPointIsSwappedForTheUnloadingTruck()
    {
        // At the unload point the dump truck is no longer driven and UnloadTruck comes into view;
        // 11.1 s later it is out of view again.
        StartPractice(3);
        string swapped = Do("drive DumpTruck UnloadPoint");
        Assert.Contains("in view: UnloadTruck", swapped);
        Assert.DoesNotContain("driving DumpTruck", swapped);
        Assert.DoesNotContain("in view: UnloadTruck", Do("wait 11.1"));
    }
}
