using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state (singletons, PlayerPrefs, static fields): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, as the host does, with its own PlayerPrefs file, and
/// plays it through the host's commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
    protected GameHost game;

    protected GameTest() { Restart(); }

    protected void Restart() { game = GameHost.Start(prefs); }

    /// <summary>Runs the commands and gives what the screen shows after the last; no script may throw.</summary>
    protected string Do(params string[] commands)
    {
        string shown = game.Show();
        foreach (string command in commands) shown = game.Run(command);
        Assert.Empty(EngineHost.Errors);
        return shown;
    }

    /// <summary>Main menu, career, the level and Play, then the 6 s loading screen.</summary>
    protected string StartLevel(int level, int unlocked = 6)
    {
        PlayerPrefs.SetInt("trackcounter", unlocked);
        return Do("click MainMenu/PlayBtn", "click GameMode/CarreerBtn", "click GameMode/PlayBtn",
            "click LevelSelection/LevelBtn" + level, "click LevelSelection/PlayBtn", "wait 6.1");
    }

    /// <summary>Main menu, practice, the vehicle button and Play, loading, then the info dialog closed.</summary>
    protected string StartPractice(int vehicleButton)
    {
        Do("click MainMenu/PlayBtn", "click GameMode/PracticeBtn", "click GameMode/PlayBtn",
            "click PracticeMode/VehicleBtn" + vehicleButton, "click PracticeMode/PlayBtn", "wait 6.1");
        return Do("click LevelInfoDialog/HideInfoDialogButton");
    }

    public void Dispose() { File.Delete(prefs); }
}
