using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for a player at a console: loads the scene, runs the frames and carries out
/// typed commands (click, key, wait, drive, quit), then tells what is on screen.
/// </summary>
public class GameHost
{
    /// <summary>Units a second at which `drive` steers a vehicle.</summary>
    public const float DriveSpeed = 10;

    const string Usage = "commands: click <Screen>/<Button>, key <KeyCode>, wait <seconds>, drive <vehicle> <object>, quit";

    int urlsShown, adsShown, errorsShown;

    public static GameHost Start(string prefsPath)
    {
        EngineHost.Reset(prefsPath);
        EngineHost.SceneBuilder = new Scene().Build;
        EngineHost.LoadFirstScene();
        EngineHost.Step();
        return new GameHost();
    }

    public bool Ended { get { return EngineHost.QuitRequested; } }

    /// <summary>PlayerPrefs are saved when the game closes.</summary>
    public void Close() { PlayerPrefs.Save(); }

    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string message =
            command == "click" && words.Length == 2 ? Click(words[1]) :
            command == "key" && words.Length == 2 ? Key(words[1]) :
            command == "wait" && words.Length == 2 ? Wait(words[1]) :
            command == "drive" && words.Length == 3 ? Drive(words[1], words[2]) :
            command == "quit" && words.Length == 1 ? Quit() :
            "unknown command: " + line.Trim() + "\n" + Usage;
        if (Ended) Close();
        return message + "\n" + Show();
    }

    string Click(string path)
    {
        string[] names = path.Split('/');
        GameObject target = GameObject.Find(names[0]);
        for (int i = 1; target != null && i < names.Length; i++)
        {
            Transform child = target.transform.FindChild(names[i]);
            target = child != null ? child.gameObject : null;
        }
        Button button = target != null ? target.GetComponent<Button>() : null;
        EventTrigger trigger = target != null ? target.GetComponent<EventTrigger>() : null;
        if (target == null || !OnScreen(target) || (button == null && trigger == null))
        {
            return "refused: " + path + " is not a button on screen";
        }
        if (button != null) button.onClick.Invoke();
        if (trigger != null && trigger.enabled)
        {
            foreach (EventTrigger.Entry entry in trigger.triggers.ToList()) entry.callback.Invoke();
        }
        EngineHost.Step();
        return "clicked " + path;
    }

    string Key(string name)
    {
        if (!Enum.TryParse(name, out KeyCode key)) return "refused: no key " + name;
        EngineHost.PressKey(key);
        EngineHost.Step();
        return "pressed " + key;
    }

    string Wait(string seconds)
    {
        if (!float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float s) || s < 0) return "refused: wait takes seconds";
        for (int frame = 0; frame < Math.Round(s / EngineHost.FrameSeconds) && !Ended; frame++) EngineHost.Step();
        return "waited " + seconds + " s";
    }

    /// <summary>Steers the vehicle to the object at a steady speed, a frame at a time, while its car
    /// controller is enabled and time runs.</summary>
    string Drive(string vehicleName, string targetName)
    {
        GameObject vehicle = GameObject.Find(vehicleName), target = GameObject.Find(targetName);
        if (vehicle == null || target == null) return "refused: no " + (vehicle == null ? vehicleName : targetName) + " in view";
        for (int frame = 0; frame < 60 / EngineHost.FrameSeconds; frame++)
        {
            RCCCarControllerV2 controller = vehicle.GetComponent<RCCCarControllerV2>();
            if (!vehicle.activeInHierarchy || controller == null || !controller.enabled || Time.timeScale == 0)
            {
                return (frame == 0 ? "refused: " : "stopped: ") + vehicleName + " cannot be driven now";
            }
            Vector3 from = vehicle.transform.position, to = target.transform.position;
            Vector3 gap = new Vector3(to.x - from.x, 0, to.z - from.z);
            float step = DriveSpeed * Time.deltaTime;
            bool arrives = gap.magnitude <= step;
            vehicle.transform.position = from + (arrives ? gap : gap * (step / gap.magnitude));
            EngineHost.Step();
            if (arrives) return vehicleName + " reached " + targetName;
        }
        return "stopped: " + vehicleName + " did not reach " + targetName + " in a minute";
    }

    string Quit()
    {
        Application.Quit();
        return "quit";
    }

    /// <summary>What a player would see: status, screens with their buttons, images and texts,
    /// sounds, banner, ads shown since the last print (not analytics events), opened URLs and unlocked levels.</summary>
    public string Show()
    {
        var text = new StringBuilder();
        GameManager game = GameManager.Instance;
        text.Append("status " + game.gameStatus + " | mode " + game.gameMode + " | level " + game.currentGameLevel
            + " | time left " + RemainingTime.TimeInSeconds + " s" + (Time.timeScale == 0 ? " | time stopped" : "") + "\n");
        foreach (UIElement screen in UIManager.Instance.UIElementList.Where(s => s.gameObject.activeInHierarchy))
        {
            text.Append("screen " + Describe(screen.gameObject) + "\n");
        }
        GameObject canvas = GameObject.Find("RCC_Canvas");
        if (canvas != null && OnScreen(canvas)) text.Append("controls " + Describe(canvas) + "\n");
        if (game.playerGameObject != null && game.playerGameObject.activeInHierarchy)
        {
            Vector3 at = game.playerGameObject.transform.position;
            text.Append("driving " + game.playerGameObject.name + " at (" + Math.Round(at.x, 1) + ", " + Math.Round(at.z, 1) + ")\n");
        }
        string props = string.Join(", ", Scene.Props.Where(p => GameObject.Find(p) != null));
        if (props.Length > 0) text.Append("in view: " + props + "\n");
        var sounds = Below(SoundManager.Instance.gameObject).Select(g => g.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying)
            .Select(s => s.GetComponent<SoundClass>() != null ? s.GetComponent<SoundClass>().name.ToString() : s.name);
        text.Append("sounds playing: " + string.Join(", ", sounds) + "\n");
        text.Append("banner " + (ConsoliAds.Instance.bannerShown ? "shown" : "hidden")
            + " | unlocked levels 1-" + PlayerPrefs.GetInt("trackcounter", 1) + "\n");
        for (; adsShown < ConsoliAds.Instance.shown.Count; adsShown++) text.Append("ad shown: " + ConsoliAds.Instance.shown[adsShown] + "\n");
        for (; urlsShown < EngineHost.OpenedUrls.Count; urlsShown++) text.Append("opened " + EngineHost.OpenedUrls[urlsShown] + "\n");
        for (; errorsShown < EngineHost.Errors.Count; errorsShown++) text.Append("script error: " + EngineHost.Errors[errorsShown].Message + "\n");
        if (Ended) text.Append("game closed\n");
        return text.ToString().TrimEnd('\n');
    }

    static bool OnScreen(GameObject target)
    {
        if (!target.activeInHierarchy) return false;
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            if (t.localScale.x == 0 || t.localScale.y == 0) return false;
        }
        return true;
    }

    static IEnumerable<GameObject> Below(GameObject root)
    {
        return EngineHost.SelfAndBelow(new[] { root }).Skip(1);
    }

    static string Describe(GameObject root)
    {
        var shown = Below(root).Where(OnScreen).ToList();
        string buttons = string.Join(", ", shown.Where(g => g.GetComponent<Button>() != null || g.GetComponent<EventTrigger>() != null).Select(g => g.name));
        string images = string.Join(", ", shown.Select(g => g.GetComponent<Image>()).Where(i => i != null)
            .Select(i => i.sprite != null ? i.name + "=" + i.sprite.name : i.name));
        string texts = string.Join(", ", shown.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + "=\"" + t.text + "\""));
        string sliders = string.Join(", ", shown.Select(g => g.GetComponent<Slider>()).Where(s => s != null).Select(s => s.name + "=" + s.value + "/" + s.maxValue));
        return root.name
            + (buttons.Length > 0 ? " | buttons " + buttons : "")
            + (images.Length > 0 ? " | images " + images : "")
            + (texts.Length > 0 ? " | texts " + texts : "")
            + (sliders.Length > 0 ? " | sliders " + sliders : "");
    }
}
