// Stand-in for the PlayerPrefsX helper: booleans kept as PlayerPrefs ints (1 true, 0 false).
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name, 0) == 1; }

    public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
}
