/*
 * Keeps a static countdown that LevelLogic and LevelManager share, and sets its start value per
 * level. Each frame it writes the value as "MM : SS" into this object's Text. It counts down one
 * second at a time through a single coroutine, only in career mode, never on level 1 and only
 * while not paused. A rewarded video flag sets it to 60 seconds and resumes play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RemainingTime : MonoBehaviour
{
	int min;
	int seconds;
	string timeString;

	public GameObject warningSound;

	bool isCounterRunning;
	static bool isPaused;
	/// <summary>
	/// Static, so other scripts can pause the countdown without holding a reference.
	/// </summary>
	public static bool IsPaused
	{
		get
		{
			return isPaused;
		}
		set
		{
			isPaused = value;
		}


	}
	static float time = 0;
	public static float TimeInSeconds
	{
		get
		{ 
			return time;
		}
		set{
			time = value;
		}
	}
	void Start ()
	{
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
			// Levels outside 1 to 6 keep whatever value the static already had.
			switch (Singleton<GameManager>.Instance.currentGameLevel) {
			case 1:
				TimeInSeconds = 180;
				break;
			case 2:
				TimeInSeconds = 180;
				break;
			case 3:
				TimeInSeconds = 180;
				break;
			case 4:
				TimeInSeconds = 150;
				break;
			case 5:
				TimeInSeconds = 150;
				break;
			case 6:
				TimeInSeconds = 300;
				break;
		
			}
			Singleton<GameManager> .Instance.fuelEmpty = false;
		}
	}
		
		


	// Update is called once per frame
	void Update ( )
	{
		if (TimeInSeconds > 59) {
			// For example, 150 gives 2 minutes and 30 seconds, shown as "02 : 30".
			min = Mathf.FloorToInt (TimeInSeconds / 60);
			seconds = (int)(TimeInSeconds % 60);
		} else {
			min = 0;
			seconds = (int)TimeInSeconds;
		}
		timeString = min.ToString ("00") + " : " + seconds.ToString ("00");
		this.gameObject.GetComponent<Text> ().text = timeString;
		if (!isPaused && TimeInSeconds > 0) {
			if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE) {
				if (Singleton<GameManager>.Instance.currentGameLevel != 1) {
					// Started every frame, but isCounterRunning makes extra starts do nothing, so
					// the time drops about once per second.
					StartCoroutine (Counter ());
				}
			}
		}
		if (Singleton<GameManager>.Instance.rewardedVideoStatus) {
			Singleton<GameManager>.Instance.rewardedVideoStatus = false;
			AddTime ();
		}
		 
	}

	IEnumerator Counter ()
	{
		if (!isCounterRunning) {
			isCounterRunning = true;
			yield return new WaitForSeconds (1f);
			{
				TimeInSeconds--;
			
			}
			isCounterRunning = false;
		}

	}


	void AddTime ( )
	{
		print ("Time Added Successfully");
		// Sets the time to 60 rather than adding to it, and undoes the freeze and fuelEmpty latch
		// from LevelManager.
		TimeInSeconds = 60;
		Time.timeScale = 1;
		Singleton<GameManager> .Instance.fuelEmpty = false;
		Singleton<GameManager> .Instance.ShowRCCCanvas ();
		Singleton<UIManager> .Instance.HideAllUIElement ();

		Singleton<UIManager> .Instance.ShowUIElement (UIElementName.gamePlayScreen);

	}
}
