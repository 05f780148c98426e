/*
 * Main menu screen whose buttons are wired in Awake. On each enable it resets timeScale, switches
 * to menu music, refreshes the banner and requests a scene ad. A counter on the game manager
 * periodically swaps the menu for the rate-us dialog, and Escape opens the exit dialog. Remove Ads
 * starts a Soomla purchase of the first listed good, and Restore asks the store to restore
 * transactions. remove_ads records the purchase in saved preferences and hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla;
using Soomla.Store;


public class UIMainMenu : UIElement
{
	bool isFirstTime = true;

    [SerializeField]
    private Button playBtn;

    [SerializeField]
    private Button rateUsBtn;

    [SerializeField]
    private Button moreFunBtn;

    [SerializeField]
    private Button helpBtn;

    [SerializeField]
	private Button removeAdsBtn;

	[SerializeField]
	private Button restoreBtn;

    public GameObject adsGameObject;

    // Use this for initialization
    void Awake()
    {
        ApplyAdListener();
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        Singleton<UIManager>.Instance.HideAllUIElementExcept(UIElementName.mainMenu);
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_SELECTION)
        {
        }

    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so the exit dialog is requested again on
        // each frame while Escape stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.exit);
        }
    }

    void OnEnable()
    {
		// The restore button stays visible only on iPhone players and is hidden on every other
		// platform.
		if (Application.platform != RuntimePlatform.IPhonePlayer) {
			restoreBtn.gameObject.SetActive(false);
		}

        Time.timeScale = 1;
        MainMenuBGSoundManageMethod();

        // The counter is checked before it is incremented. Reading 9 shows the rate dialog and
        // resets the counter to 0, and the increment below then makes it 1. Eight more enables
        // bring it back to 9, so the ninth enable shows the prompt again.
        if (Singleton<GameManager>.Instance.rateUsCounter == 9)
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.rateUs);
            Singleton<UIManager>.Instance.HideUIElement(UIElementName.mainMenu);
            Singleton<GameManager>.Instance.rateUsCounter = 0;
        }
        Singleton<GameManager>.Instance.rateUsCounter++;
        MainMenuADs();
    }

    void OnDisable()
    {

    }

    private void MainMenuADs()
    {
        print("Name of Scene Object" + adsGameObject.name);
        // Hiding and then showing the banner leaves it visible, whatever state other screens such
        // as help left it in.
        adsGameObject.GetComponent<SceneAds>().HideBannerMethod();
        adsGameObject.GetComponent<SceneAds>().ShowBannerMethod();
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(0);
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        playBtn.onClick.AddListener(OnPlayBtn);
        rateUsBtn.onClick.AddListener(OnRateUsBtn);
        moreFunBtn.onClick.AddListener(OnMoreFunBtn);
        helpBtn.onClick.AddListener(OnHelpBtn);
		removeAdsBtn.onClick.AddListener(OnRemoveAdsBtn);
		restoreBtn.onClick.AddListener(OnRestoreBtn);
    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }

    public void OnPlayBtn()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.HideAllUIElement();
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameMode);
    }

    public void OnRateUsBtn()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.rateUs);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.mainMenu);
    }

    public void OnHelpBtn()
    {
		ConsoliAds.Instance.HideBanner ();
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.helpScreen);
    }
    public void OnMoreFunBtn()
    {
        ButtonClickSound();
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

	public void OnRemoveAdsBtn(){
		ButtonClickSound();
		StoreInventory.BuyItem(Soomla.SoomlaTest.goods[0].ItemId);
		ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenu", "RemoveAdsBtn");
	}

	public void OnRestoreBtn(){
		ButtonClickSound();
		SoomlaStore.RestoreTransactions ();
	}

	public void remove_ads()
	{
		// The saved flag means only the first call writes it and hides the banner; later calls do
		// nothing.
		if (!PlayerPrefsX.GetBool ("jetfighter_remove_ads")) {
			PlayerPrefsX.SetBool ("jetfighter_remove_ads", true);
			ConsoliAds.Instance.HideBanner ();
		}
		}
	

    #region Private Methods
    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }

    void MainMenuBGSoundManageMethod()
    {
        // Every sound except the button click is stopped, so a click that led here is not cut off.
        // Menu music then starts.
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Play(SoundName.MainMenu);
    }
    #endregion
}
