/*
 * Checks game rules both through host commands and by setting singletons and static fields
 * directly: the unlock counter on a win, per-level timers and their "mm : ss" text, SoundManager's
 * StopExcept, singleton survival across loads, and Preferences persistence across restarts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on: unlocks, level times, sounds, singletons and preferences.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void WinUnlocksOnlyPastTheCounterAndStopsAtLevelSix()
    {
        // With all six levels unlocked, winning level 2 keeps the range at 1 to 6. Winning level 6
        // moves the current level to 7, yet the counter stays 6 and the dialog drops NextBtn.
        StartLevel(2);
        GameManager.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
        Assert.Contains("unlocked levels 1-6", Do());
        Do("click GameWinDialog/MainMenuBtn");
        StartLevel(6);
        GameManager.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
        string last = Do();
        Assert.Equal(7, GameManager.Instance.currentGameLevel);
        Assert.Contains("screen GameWinDialog | buttons MainMenuBtn, ReplayBtn\n", last);
        Assert.Equal(6, PlayerPrefs.GetInt("trackcounter"));
    }

    [Theory]
    [InlineData(2, "03 : 00")]
    [InlineData(4, "02 : 30")]
    [InlineData(6, "05 : 00")]
    public void EachLevelHasItsTimeShownAsMinutesAndSeconds(int level, string display)
    {
        // Level 6 needs 17 s before its info dialog is up. Setting the static remaining time to 59
        // and waiting one short frame renders "00 : 59", with the minutes zero-padded.
        StartLevel(level);
        Assert.Contains("Timer=\"" + display + "\"", Do(level == 6 ? "wait 17" : "wait 0", "click LevelInfoDialog/HideInfoDialogButton"));
        RemainingTime.TimeInSeconds = 59;
        Assert.Contains("Timer=\"00 : 59\"", Do("wait 0.02"));
    }

    [Fact]
    public void LevelOneTimeDoesNotRunDown()
    {
        // Level 1 still shows 180 s after 5 s of play and renders no Timer text.
        StartLevel(1);
        string shown = Do("click LevelInfoDialog/HideInfoDialogButton", "wait 5");
        Assert.Contains("time left 180 s", shown);
        Assert.DoesNotContain("texts Timer=", shown);
    }

    [Fact]
    public void StopExceptStopsEveryOtherSound()
    {
        SoundManager sounds = SoundManager.Instance;
        sounds.Play(new[] { SoundName.Button, SoundName.GamePlay, SoundName.LevelFail });
        sounds.StopExcept(SoundName.Button);
        Assert.Contains("sounds playing: Button\n", Do());
        sounds.Play(new[] { SoundName.GamePlay, SoundName.LevelFail });
        sounds.StopExcept(new[] { SoundName.Button, SoundName.LevelFail });
        Assert.Contains("sounds playing: Button, LevelFail\n", Do());
    }

    [Fact]
    public void ALaterSingletonDestroysItselfAndTheFirstSurvivesLoads()
    {
        // A second GameManager destroys itself within a frame, and the first stays Instance after
        // a level load too. All UI elements still share one parent.
        GameManager first = GameManager.Instance;
        var second = new GameObject("SecondGameManager", typeof(GameManager));
        Do("wait 0.02");
        Assert.True(second == null);
        Assert.Same(first, GameManager.Instance);
        StartLevel(1);
        Assert.Same(first, GameManager.Instance);
        Assert.Single(UIManager.Instance.UIElementList.Select(e => e.transform.parent).Distinct());
    }

    [Fact]
    public void PreferencesAreSavedReloadedAndReset()
    {
        // Restart reuses this test's prefs file, so the written values come back. Reset sets Level
        // to 1 at once, and LevelUnlock reads 1 after the next restart.
        Preferences.Instance.Level = 4;
        Preferences.Instance.LevelUnlock = 3;
        Restart();
        Assert.Equal(4, Preferences.Instance.Level);
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
        Preferences.Instance.Reset();
        Assert.Equal(1, Preferences.Instance.Level);
        Restart();
        Assert.Equal(1, Preferences.Instance.LevelUnlock);
    }
}
