/*
 * Turns on only the current career level's root in levelsArray and registers its own GameObject in
 * GameManager, where other scripts reach it. Each frame, once the shared timer reaches zero, it
 * fails the level a single time. GameWin and GameLoss replace all UI with the matching dialog.
 */
using UnityEngine;

// LEVEL MANAGER CONTROLS THE LEVELS AND TIMER RELATED FUNCTIONS

public class LevelManager : MonoBehaviour
{

    // LEVELS OBJECT IN THE HIERARCHY

    [Header("Levels Array")]
    public GameObject[] levelsArray;
    protected int levelCounter;

    void Awake()
    {

		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
		
			ConsoliAds.Instance.HideBanner ();

			if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE) {
				for (int i = 0; i < this.levelsArray.Length; i++) {
				
					// Levels are one-based, so level 6 turns on element 5 and turns off all the
					// others.
					if (i == Singleton<GameManager>.Instance.currentGameLevel - 1) {
						levelsArray [i].SetActive (true);
					}
					else {
						levelsArray [i].SetActive (false);
					}
				}
			}
		}
		// Registered in every mode and status, outside the checks above.
		Singleton<GameManager>.Instance.levelManagerObj = this.gameObject;
    }

    private void Start()
    {
        
    }

    void Update()
    {
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
			if (RemainingTime.TimeInSeconds <= 0) {
				// fuelEmpty latches so the fail dialog shows once; timeScale 0 freezes play until
				// RemainingTime.AddTime sets it back to 1.
				if (!Singleton<GameManager> .Instance.fuelEmpty) {
					Singleton<GameManager> .Instance.fuelEmpty = true;
					Singleton<GameManager> .Instance.HideRCCCanvas ();
					Singleton<UIManager> .Instance.ShowUIElement (UIElementName.gameFailDialog);
					Singleton<UIManager> .Instance.HideUIElement (UIElementName.gamePlayScreen);
					Time.timeScale = 0;		
				}
			}
		}
    }


	public void GameWin ( )
	{
		Singleton<UIManager>.Instance.HideAllUIElement ();
		Singleton<GameManager>.Instance.HideRCCCanvas ();
		Singleton<UIManager>.Instance.ShowUIElement (UIElementName.gameWinDialog);
	}

	public void GameLoss ( )
	{
		Singleton<UIManager>.Instance.HideAllUIElement ();
		Singleton<GameManager>.Instance.HideRCCCanvas ();
		Singleton<UIManager>.Instance.ShowUIElement (UIElementName.gameFailDialog);
	}

    public GameObject getCurrentLevelGameObject()
    {
		// Requires currentGameLevel to be between 1 and the array length.
		return levelsArray [Singleton<GameManager> .Instance.currentGameLevel - 1];
    }

}
