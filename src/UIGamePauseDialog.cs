/*
 * The pause dialog. While enabled it pauses the audio listener and, during level play, mutes the
 * player vehicle's RCC sound; both are restored on disable. Enabling it also calls
 * SceneAdMethod(2). Its buttons, wired once in Awake, either resume or reload the scene for the
 * main menu or a replay. Each button sets Time.timeScale to 1 before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;

public class UIGamePauseDialog : UIElement {
	[SerializeField]
	private Button mainMenuBtn;
	[SerializeField]
	private Button resumeBtn;
	[SerializeField]
	private Button replayBtn;

    public GameObject adsGameObject;

	#region Mono Methods
	void Awake()
	{
		ApplyAdListener ();       
	}

	// Use this for initialization
	void Start () {
		
	}

	void Update () {

	}
	#endregion

	void OnEnable()
	{
		AudioListener.pause = true;
        // OnDisable repeats this status test. The main-menu button sets MAIN_MENU before hiding
        // the dialog, so on that path OnDisable does not re-enable the RCC sound.
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            GameManager.Instance.DisableRCCSound(GameManager.Instance.playerGameObject);
        }

        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(2);
    }

    void OnDisable()
	{
		AudioListener.pause = false;
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            GameManager.Instance.EnableRCCSound(GameManager.Instance.playerGameObject);
        }
    }
        
	#region private methods

	void ApplyAdListener()
	{
		mainMenuBtn.onClick.AddListener (OnMainMenuBtn);
		resumeBtn.onClick.AddListener (OnResumeBtn);
		replayBtn.onClick.AddListener (OnRePlayBtn);
	}

	void RemoveAdListener()
	{
		
	}

	public void OnMainMenuBtn()
	{
		ButtonClickSound ();
		// A scene reload does not reset Time.timeScale, so it is set to 1 before LoadLevel.
		Time.timeScale = 1;
		// Set before the reload because MainMenu.Start reads gameStatus to decide whether to show
		// the main menu.
		GameManager.Instance.gameStatus = GAME_STATUS.MAIN_MENU;

		Application.LoadLevel (Application.loadedLevel);
		print ("Enter in pause Main Menu Btn Click");
		UIManager.Instance.HideUIElement (UIElementName.gamePauseDialog);
		UIManager.Instance.ShowUIElement (UIElementName.mainMenu);
	}

	/// <summary>
	/// Resume reloads nothing. The level carries on from where it stopped, and only the dialog is
	/// swapped for the gameplay screen and RCC canvas.
	/// </summary>
	public void OnResumeBtn()
	{
		ButtonClickSound ();
		Time.timeScale = 1;
		
		UIManager.Instance.HideUIElement (UIElementName.gamePauseDialog);
		UIManager.Instance.ShowUIElement (UIElementName.gamePlayScreen);
		GameManager.Instance.ShowRCCCanvas ();
	}

	public void OnRePlayBtn()
	{
		// Setting LEVEL_PLAY before the reload makes MainMenu.Start skip the menu, so the level
		// comes back straight into gameplay.
		GameManager.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
		ButtonClickSound();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
		UIManager.Instance.HideAllUIElement();
		GameManager.Instance.ShowRCCCanvas ();

		UIManager.Instance.ShowUIElement (UIElementName.gamePlayScreen);
	}

	void ButtonClickSound() {
		SoundManager.Instance.Play (SoundName.Button);
	}
	#endregion
}
