/*
 * A lazily created singleton that caches three integers from PlayerPrefs: level, rateUs and
 * levelUnlock, each defaulting to 1. Setting any property writes all three back and flushes them
 * with PlayerPrefs.Save. Reset deletes every PlayerPrefs key, not only these three, then reloads,
 * so the fields return to 1.
 */
using UnityEngine;

public class Preferences
{
    private static Preferences _instance;

    private Preferences() {
        Load();
    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null) {
                _instance = new Preferences();
            }
            return _instance;
        }
    }
 

    void Load()
    {
        _level = PlayerPrefs.GetInt("level", 1);
        _rateUs = PlayerPrefs.GetInt("rateUs", 1);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
    }

    void Save()
    {
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
        PlayerPrefs.Save();
    }

    public void Reset()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }

    /// <summary>
    /// Field initializers run before the constructor body, so Load's values replace these 1s.
    /// </summary>
    private int _level = 1;
    public int Level
    {
        get { return _level; }
        set { 
            _level = value; 
            Save(); 
        }
    }

    private int _rateUs = 1;
    public int RateUs
    {
        get { return _rateUs; }
        set { 
            _rateUs = value; 
            Save(); 
        } 
    }

    private int _levelUnlock = 1;
    public int LevelUnlock
    {
        get { return _levelUnlock; }
        set { 
            _levelUnlock = value; 
            Save(); 
        } 
    }
}
