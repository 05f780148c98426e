using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIMainMenuTap : UIElement
{
	bool isFirstTime = true;

	[SerializeField]
	private Button playBtn;

	// Use this for initialization
	void Awake()
	{
		ApplyAdListener();
	}

	// Use this for initialization
	void Start()
	{
		Time.timeScale = 1;
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_SELECTION)
		{
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{

	}

	private void MainMenuADs()
	{
	}

	// Use this for Ad Initialized Listener
	void ApplyAdListener()
	{
		playBtn.onClick.AddListener(OnPlayBtn);

	}

	// Use this for Ad Remove Listener
	void RemoveAdListener()
	{

	}

	public void OnPlayBtn()
	{
		ButtonClickSound();
		Singleton<UIManager>.Instance.HideAllUIElement();
		Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
	}



	#region Private Methods
	void ButtonClickSound()
	{
		Singleton<SoundManager>.Instance.Play(SoundName.Button);
	}

	void MainMenuBGSoundManageMethod()
	{
		Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
		Singleton<SoundManager>.Instance.Play(SoundName.MainMenu);
	}
	#endregion
}
