/*
 * The level-failed dialog. On enable it mutes the player vehicle's RCC sound, calls
 * SceneAdMethod(4), hides the level info dialog and stops every sound before playing LevelFail. On
 * disable the vehicle sound returns. Its buttons go to the main menu, replay the level, or start a
 * rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;

public class UIGameFailDialog :UIElement {
	[SerializeField]
	private Button mainMenuBtn;
	[SerializeField]
	private Button replayBtn;
	[SerializeField]
	private Button watchVideoBtn;

    public GameObject adsGameObject;

    #region Mono Methods
    void Awake() {
        // Listeners are added in Awake, which runs once, instead of OnEnable. This keeps repeated
        // showings of the dialog from stacking duplicate handlers.
        ApplyAdListener();
    }

    // Use this for initialization
    void Start() {

    }

    void Update() {

	}
	#endregion

	void OnEnable()
	{
		GameManager.Instance.DisableRCCSound (GameManager.Instance.playerGameObject);
		GameFailADs ();
		UIManager.Instance.HideUIElement (UIElementName.levelInfoDialog);

		// StopAll comes before Play so that LevelFail is the only sound left playing.
		SoundManager.Instance.StopAll ();
		SoundManager.Instance.Play (SoundName.LevelFail);
    }
	void OnDisable()
	{
		GameManager.Instance.EnableRCCSound (GameManager.Instance.playerGameObject);
	}

	#region private methods

	void ApplyAdListener()
	{
		mainMenuBtn.onClick.AddListener (OnMainMenuBtn);
		replayBtn.onClick.AddListener (OnRePlayBtn);
		watchVideoBtn.onClick.AddListener (OnRewardedVideoBtn);
	}

	void RemoveAdListener()
	{
    }

    void GameFailADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(4);
    }


    public void OnMainMenuBtn()
	{
		SoundManager.Instance.Stop (SoundName.LevelFail);
		// gameStatus is set before the reload because MainMenu.Start reads it after the scene
		// returns to decide whether to show the main menu.
		GameManager.Instance.gameStatus = GAME_STATUS.MAIN_MENU;
		ButtonClickSound ();
		// Application.LoadLevel takes effect only after this frame, so the UI calls below still
		// run now.
		Application.LoadLevel (Application.loadedLevel);
		GameManager.Instance.HideRCCCanvas ();
        print("MainMenu");
		UIManager.Instance.HideAllUIElement ();
		UIManager.Instance.HideUIElement (UIElementName.gamePlayScreen);
		UIManager.Instance.ShowUIElement (UIElementName.mainMenu);
	}

	public void OnRePlayBtn()
	{
		SoundManager.Instance.Stop (SoundName.LevelFail);
		GameManager.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
		ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
		UIManager.Instance.HideAllUIElement();
		GameManager.Instance.ShowRCCCanvas ();
		UIManager.Instance.ShowUIElement (UIElementName.gamePlayScreen);

	}

	/// <summary>
	/// Unlike the other two buttons, this one reloads nothing. It resets timeScale to 1, sets
	/// GameManager.fuelEmpty and passes control to SceneAds.RewardVideoMethod.
	/// </summary>
	void OnRewardedVideoBtn()
	{
		ButtonClickSound ();
		Time.timeScale = 1;
		GameManager.Instance.fuelEmpty=true;
		adsGameObject.GetComponent<SceneAds> ().RewardVideoMethod ();
	}

	void ButtonClickSound() {
		SoundManager.Instance.Play (SoundName.Button);
	}
	#endregion
}
