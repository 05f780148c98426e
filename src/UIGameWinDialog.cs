/*
 * Level-complete dialog. When it is enabled during play or after a win, it mutes the player's
 * vehicle, advances currentGameLevel and, when needed, raises the saved unlock count. It then
 * requests a scene ad and plays the level-complete sound. Next and Replay both reload the current
 * scene with status LEVEL_PLAY, but Replay first steps the level back by one. Main Menu reloads
 * with status MAIN_MENU. Disabling the dialog turns the vehicle sound back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameWinDialog : UIElement
{
    [SerializeField]
    private Button mainMenuBtn;

    [SerializeField]
    private Button nextBtn;

    [SerializeField]
    private Button replayBtn;

    public GameObject adsGameObject;
    // Use this for initialization
    void Awake()
    {
        ApplyAdListener();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY || Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_WON)
        {
            Singleton<GameManager>.Instance.DisableRCCSound(Singleton<GameManager>.Instance.playerGameObject);

            // The level is advanced when the dialog is shown, so Next needs no increment and
            // Replay must undo it with a decrement.
            Singleton<GameManager>.Instance.currentGameLevel++;

            int trackCounter = PlayerPrefs.GetInt("trackcounter", 1);

            // trackcounter is the highest unlocked level, defaulting to 1 and capped at 6. For
            // example, finishing level 3 with a counter of 3 makes currentGameLevel 4, which is
            // greater than 3, so the counter is saved as 4. Winning an earlier level again leaves
            // it unchanged.
            if (trackCounter < 6 && Singleton<GameManager>.Instance.currentGameLevel > trackCounter)
            {
                trackCounter++;
                PlayerPrefs.SetInt("trackcounter", trackCounter);
            }


        }

        // Once the level reaches 7 or more there is no next level, so Next is hidden and the other
        // two buttons are moved to fill the gap.
        if (Singleton<GameManager>.Instance.currentGameLevel >= 7)
        {
            mainMenuBtn.GetComponent<RectTransform>().localPosition = new Vector3(50, -50, 0);
            replayBtn.GetComponent<RectTransform>().localPosition = new Vector3(76, -150, 0);
            nextBtn.gameObject.SetActive(false);
        }

        GameWinADs();

        Singleton<SoundManager>.Instance.StopAll();
        Singleton<SoundManager>.Instance.Play(SoundName.LevelComplete);


    }

    void OnDisable()
    {
        Singleton<GameManager>.Instance.EnableRCCSound(Singleton<GameManager>.Instance.playerGameObject);
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        nextBtn.onClick.AddListener(OnNextBtn);
        replayBtn.onClick.AddListener(OnRePlayBtn);
    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }

    private void GameWinADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(3);
    }

    #region On Button Click Event Methods
    public void OnMainMenuBtn()
    {

        Singleton<SoundManager>.Instance.Stop(SoundName.LevelComplete);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.MAIN_MENU;
        ButtonClickSound();
        // Reloads the scene that is already open. The three handlers differ only in the status and
        // level they set before reloading.
        Application.LoadLevel(Application.loadedLevel);
        print("MainMenu");
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.HideRCCCanvas();
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
    }

    public void OnNextBtn()
    {
        Singleton<SoundManager>.Instance.Stop(SoundName.LevelComplete);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        ButtonClickSound();
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.gameWinDialog);
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.loadingScreen);

        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnRePlayBtn()
    {
        Singleton<SoundManager>.Instance.Stop(SoundName.LevelComplete);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        ButtonClickSound();
        Singleton<GameManager>.Instance.currentGameLevel--;
        Application.LoadLevel(Application.loadedLevel);
        Singleton<UIManager>.Instance.HideAllUIElement();
    }
    #endregion


    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }

}
