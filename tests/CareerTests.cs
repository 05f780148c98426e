/*
 * Drives career mode through the test host's text commands and checks the text it renders: the
 * menus leading to level selection, the loading screen, how each level is won, the timer with its
 * info, fail and pause dialogs, and in-level controls. StartLevel sets the unlock counter and ends
 * with the level's info dialog open, so most tests click HideInfoDialogButton before time runs or
 * a vehicle is driven. Assertions match substrings of the shown text, so spacing, order and
 * trailing newlines are part of what is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Career play: menus to a level, each level played to its win, and the dialogs around it.</summary>
public class CareerTests : GameTest
{
    /// <summary>
    /// Do() with no commands just renders the opening state: exactly one UI element active, the
    /// menu music, the banner and an interstitial entry. The leading newline in the last check pins
    /// "ad shown" to the start of a line.
    /// </summary>
    [Fact]
    public void MainMenuShowsAtStart()
    {
        string shown = Do();
        Assert.Contains("status MAIN_MENU", shown);
        Assert.Contains("screen MainMenu | buttons PlayBtn, RateUsBtn, MoreFunBtn, HelpBtn, RemoveAdsBtn |", shown);
        Assert.Single(UIManager.Instance.UIElementList, s => s.gameObject.activeSelf);
        Assert.Contains("sounds playing: MainMenu", shown);
        Assert.Contains("banner shown", shown);
        Assert.Contains("\nad shown: interstitial 0", shown);
    }

    [Fact]
    public void PlayLeadsThroughModeToLevelSelectionWithLocksAndMissionPictures()
    {
        // A counter of 3 leaves levels 4 to 6 locked, so Lock4 to Lock6 are listed. Until an open
        // level is picked, PlayBtn must not sit ahead of LevelBtn1 in the button list. Picking
        // locked level 4 shows LockedMission and still no PlayBtn, while level 3 shows its mission
        // and brings PlayBtn in after BackBtn.
        PlayerPrefs.SetInt("trackcounter", 3);
        Assert.Contains("screen GameMode | buttons PracticeBtn, CarreerBtn, BackBtn\n", Do("click MainMenu/PlayBtn"));
        string selection = Do("click GameMode/CarreerBtn", "click GameMode/PlayBtn");
        Assert.Contains("images Lock4=Lock, Lock5=Lock, Lock6=Lock\n", selection);
        Assert.DoesNotContain("PlayBtn, LevelBtn1", selection);
        string locked = Do("click LevelSelection/LevelBtn4");
        Assert.Contains("MissionDescription=LockedMission", locked);
        Assert.DoesNotContain("PlayBtn, LevelBtn1", locked);
        string open = Do("click LevelSelection/LevelBtn3");
        Assert.Contains("MissionDescription=Mission3", open);
        Assert.Contains("buttons BackBtn, PlayBtn,", open);
        // Back from level selection goes straight to the main menu, not to the mode screen.
        Assert.Contains("screen MainMenu", Do("click LevelSelection/BackBtn"));
    }

    [Fact]
    public void LoadingScreenLoadsTheLevelOnceAfterSixSeconds()
    {
        // At 5.8 s the loading screen is still up; 0.3 s later (6.1 s) level 2 is playing with its
        // info dialog. The bus found at that point must be the same object 8 s later, which would
        // fail if the level were loaded again and the bus replaced.
        PlayerPrefs.SetInt("trackcounter", 6);
        Assert.Contains("screen LoadingScreen", Do("click MainMenu/PlayBtn", "click GameMode/CarreerBtn", "click GameMode/PlayBtn",
            "click LevelSelection/LevelBtn2", "click LevelSelection/PlayBtn", "wait 5.8"));
        string level = Do("wait 0.3");
        Assert.Contains("status LEVEL_PLAY | mode CAREER_MODE | level 2", level);
        Assert.Contains("screen LevelInfoDialog | buttons HideInfoDialogButton | images LevelDescription=LevelInfo2", level);
        Assert.DoesNotContain("LoadingScreen", level);
        GameObject bus = GameObject.Find("PrisonerBus");
        Do("wait 8");
        Assert.True(bus == GameObject.Find("PrisonerBus"));
    }

    [Fact]
    public void LevelInfoDialogHoldsTheTimeUntilClosed()
    {
        // While the info dialog is open the count holds at 180 and the driving controls stay
        // hidden. After closing it, 3.1 s bring the count to 177, and reopening the dialog from
        // the gameplay screen stops time again.
        StartLevel(2);
        string info = Do("wait 3");
        Assert.Contains("time left 180 s\nscreen GamePlayScreen", info);
        Assert.DoesNotContain("controls RCC_Canvas", info);
        string playing = Do("click LevelInfoDialog/HideInfoDialogButton", "wait 3.1");
        Assert.Contains("time left 177 s\n", playing);
        Assert.Contains("controls RCC_Canvas", playing);
        string again = Do("click GamePlayScreen/LevelInfoBtn");
        Assert.Contains("screen LevelInfoDialog", again);
        Assert.Contains("time stopped", again);
    }

    [Theory]
    [InlineData(1, "PrisonerBus")]
    [InlineData(2, "PrisonerBus")]
    [InlineData(3, "AirPortBus")]
    [InlineData(4, "Carrier")]
    public void ParkingTheVehicleWinsLevelsOneToFour(int level, string vehicle)
    {
        // After the vehicle reaches the spot, the win dialog is absent 0.5 s later and present
        // after 14 s more. In levels 1 and 2, no object tagged Prisoner is left by then.
        StartLevel(level);
        Assert.Contains(vehicle + " reached ParkingSpot", Do("click LevelInfoDialog/HideInfoDialogButton", "drive " + vehicle + " ParkingSpot"));
        Assert.DoesNotContain("GameWinDialog", Do("wait 0.5"));
        Assert.Contains("screen GameWinDialog | buttons MainMenuBtn, NextBtn, ReplayBtn", Do("wait 14"));
        if (level <= 2) Assert.Empty(GameObject.FindGameObjectsWithTag("Prisoner"));
    }

    [Fact]
    public void LevelFiveWinsSixSecondsAfterTakeOff()
    {
        // Reaching the take-off point stops the driven plane, brings the animated plane into view
        // and sets its planeCanFly flag. The win dialog is absent at 5.8 s and present at 6.1 s.
        StartLevel(5);
        string takeOff = Do("click LevelInfoDialog/HideInfoDialogButton", "drive AirPlanePlayer TakeOffPoint");
        Assert.Contains("stopped: AirPlanePlayer", takeOff);
        Assert.Contains("in view: AirPlaneAnimation", takeOff);
        Assert.True(GameObject.Find("AirPlaneAnimation").GetComponent<Animator>().bools["planeCanFly"]);
        Assert.DoesNotContain("GameWinDialog", Do("wait 5.8"));
        Assert.Contains("screen GameWinDialog", Do("wait 0.3"));
    }

    [Fact]
    public void LevelSixPassesThroughItsThreeStages()
    {
        // Level 6 shows its info dialog not by 16 s but by 17.1 s. Each parking hands control to
        // the next vehicle: the airport bus is driven 17.2 s after the plane parks, the prisoner
        // bus 16.2 s after the airport bus parks, and the win dialog comes 16.2 s after the last.
        // Its win dialog lacks NextBtn, and the counter of 6 is unchanged.
        StartLevel(6);
        Assert.DoesNotContain("LevelInfoDialog", Do("wait 16"));
        Assert.Contains("screen LevelInfoDialog", Do("wait 1.1"));
        Do("click LevelInfoDialog/HideInfoDialogButton", "drive AirPlanePlayer PlaneParking");
        Assert.Contains("driving AirPortBus", Do("wait 17.2"));
        Do("drive AirPortBus AirportBusParking");
        Assert.Contains("driving PrisonerBus", Do("wait 16.2"));
        Do("drive PrisonerBus PrisonerBusParking");
        Assert.Contains("screen GameWinDialog | buttons MainMenuBtn, ReplayBtn\n", Do("wait 16.2"));
        Assert.Equal(6, PlayerPrefs.GetInt("trackcounter"));
    }

    [Fact]
    public void WinDialogUnlocksTheNextLevelAndItsButtonsLeadOn()
    {
        // With only level 1 unlocked, the win raises the range to 1 to 2, and NextBtn opens level
        // 2's info. GameWin is then called directly to bring the dialog back on level 2. ReplayBtn
        // restarts level 2 itself, and MainMenuBtn returns to the menu with the gameplay screen
        // gone.
        StartLevel(1, 1);
        string win = Do("click LevelInfoDialog/HideInfoDialogButton", "drive PrisonerBus ParkingSpot", "wait 14");
        Assert.Contains("unlocked levels 1-2", win);
        Assert.Contains("sounds playing: LevelComplete", win);
        Assert.Contains("LevelDescription=LevelInfo2", Do("click GameWinDialog/NextBtn"));
        GameManager.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
        string replay = Do("click GameWinDialog/ReplayBtn");
        Assert.Contains("status LEVEL_PLAY | mode CAREER_MODE | level 2", replay);
        Assert.Contains("LevelDescription=LevelInfo2", replay);
        GameManager.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
        string menu = Do("click GameWinDialog/MainMenuBtn");
        Assert.Contains("status MAIN_MENU", menu);
        Assert.Contains("screen MainMenu", menu);
        Assert.DoesNotContain("screen GamePlayScreen", menu);
    }

    [Fact]
    public void RunningOutOfTimeOpensTheFailDialogAndAVideoAddsAMinute()
    {
        // Level 2 runs 180 s, so 185 s after closing the info dialog the count is 0, time stops
        // and the fail dialog offers a video. Watching it sets 60 s and resumes play, and 62 s
        // later the level fails again. ReplayBtn restores 180 s with the info dialog, and a third
        // run-out still fails.
        StartLevel(2);
        string fail = Do("click LevelInfoDialog/HideInfoDialogButton", "wait 185");
        Assert.Contains("time left 0 s | time stopped", fail);
        Assert.Contains("screen GameFailDialog | buttons MainMenuBtn, ReplayBtn, WatchVideoBtn\n", fail);
        Assert.Contains("sounds playing: LevelFail", fail);
        string more = Do("click GameFailDialog/WatchVideoBtn");
        Assert.Contains("time left 60 s\nscreen GamePlayScreen", more);
        Assert.Contains("controls RCC_Canvas", more);
        Assert.Contains("screen GameFailDialog", Do("wait 62"));
        string replay = Do("click GameFailDialog/ReplayBtn", "wait 0.1");
        Assert.Contains("time left 180 s", replay);
        Assert.Contains("screen LevelInfoDialog", replay);
        Assert.Contains("screen GameFailDialog", Do("click LevelInfoDialog/HideInfoDialogButton", "wait 185"));
        Assert.Contains("screen MainMenu", Do("click GameFailDialog/MainMenuBtn"));
    }

    [Fact]
    public void PauseDialogResumesReplaysOrLeaves()
    {
        // Pausing stops time and sets AudioListener.pause. Waiting 3 s while paused leaves the
        // count at 180, and resuming clears the flag. Replaying after the bus has been driven puts
        // it back at (30, 0), seen once the info dialog is closed. Leaving from the pause dialog
        // sets MAIN_MENU, and a further render shows the menu screen.
        StartLevel(3);
        string paused = Do("click LevelInfoDialog/HideInfoDialogButton", "click GamePlayScreen/PauseBtn");
        Assert.Contains("screen GamePauseDialog | buttons MainMenuBtn, ResumeBtn, ReplayBtn\n", paused);
        Assert.Contains("time stopped", paused);
        Assert.True(AudioListener.pause);
        Assert.Contains("time left 180 s\nscreen GamePlayScreen", Do("wait 3", "click GamePauseDialog/ResumeBtn"));
        Assert.False(AudioListener.pause);
        Do("drive AirPortBus ParkingSpot", "click GamePlayScreen/PauseBtn", "click GamePauseDialog/ReplayBtn");
        Assert.Contains("driving AirPortBus at (30, 0)", Do("click LevelInfoDialog/HideInfoDialogButton"));
        Assert.Contains("status MAIN_MENU", Do("click GamePlayScreen/PauseBtn", "click GamePauseDialog/MainMenuBtn"));
        Assert.Contains("screen MainMenu", Do());
    }

    [Fact]
    public void CameraButtonTurnsTheViewAndLevelInfoButtonShowsTheMission()
    {
        // Each camera click adds 45° to the local y angle of the vehicle's first child: 45, then
        // 90. The info dialog replaces the gameplay screen, and a third click after closing it
        // gives 135, so the dialog does not reset the view.
        StartLevel(4);
        Do("click LevelInfoDialog/HideInfoDialogButton", "click GamePlayScreen/CameraBtn");
        Transform target = GameObject.Find("Carrier").transform.GetChild(0);
        Assert.Equal(45, target.localRotation.eulerAngles.y);
        Do("click GamePlayScreen/CameraBtn");
        Assert.Equal(90, target.localRotation.eulerAngles.y);
        string info = Do("click GamePlayScreen/LevelInfoBtn");
        Assert.Contains("LevelDescription=LevelInfo4", info);
        Assert.DoesNotContain("screen GamePlayScreen", info);
        Do("click LevelInfoDialog/HideInfoDialogButton", "click GamePlayScreen/CameraBtn");
        Assert.Equal(135, target.localRotation.eulerAngles.y);
    }

    [Fact]
    public void LevelOneTutorialAdvancesOnlyOnTheLabelledControl()
    {
        // The Hint label moves from accelerate to brake to steer-left. Clicking steer-left while
        // brake is labelled leaves the label on brake. After the brake step, the brake button's
        // EventTrigger is disabled, so further clicks on it no longer run its entries.
        StartLevel(1);
        Assert.Contains("images AccelerateBtnLabel=Hint |", Do("click LevelInfoDialog/HideInfoDialogButton"));
        Assert.Contains("images BrakeBtnLabel=Hint |", Do("click RCC_Canvas/AccelerateBtn", "wait 2"));
        Assert.Contains("images BrakeBtnLabel=Hint |", Do("click RCC_Canvas/SteerLeftBtn", "wait 2"));
        Assert.Contains("images SteerLeftBtnLabel=Hint |", Do("click RCC_Canvas/BrakeBtn", "wait 2"));
        Assert.False(GameObject.Find("BrakeBtn").GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled);
    }

    [Fact]
    public void BarrierTurnsWhileAVehicleIsUnderItAndSnapsBackAfter()
    {
        // After 5 s under the barrier, its z angle is part way, between -44 and -1; 6 s more bring
        // it to -45 to three decimal places. Once the bus drives on to the parking spot, the
        // barrier is back at x 354.29 and z 0.
        StartLevel(1);
        Do("click LevelInfoDialog/HideInfoDialogButton", "drive PrisonerBus BarrierTrigger", "wait 5");
        Transform barrier = GameObject.Find("Barrier").transform;
        Assert.InRange(barrier.localRotation.eulerAngles.z, -44, -1);
        Do("wait 6");
        Assert.Equal(-45, barrier.localRotation.eulerAngles.z, 3);
        Do("drive PrisonerBus ParkingSpot");
        Assert.Equal(354.29f, barrier.localRotation.eulerAngles.x);
        Assert.Equal(0, barrier.localRotation.eulerAngles.z);
    }
}
