/*
 * Mode-selection screen that sits between the main menu and play. Pressing practice or career
 * stores that mode on the game manager, lights the matching glow object and reveals the Play
 * button. Play then opens the practice screen or the level-selection screen, depending on the
 * stored mode. Each time the screen is enabled it hides Play again, sets the game status to level
 * selection and switches the background music to the selection track. Buttons are wired once in
 * Awake, and a scene ad is requested once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameMode : UIElement
{
    [Header("Practice Mode Button")]
    [SerializeField]
    private Button practiceBtn;

    [Header("Career Mode Button")]
    [SerializeField]
    private Button carreerBtn;

    [SerializeField]
    [Header("Back Button")]
    private Button backBtn;

    [SerializeField]
    [Header("Play Button")]
    private Button playBtn;

    public GameObject[] glowingObject;

    public GameObject adsGameObject;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {
        LevelSelectionADs();
    }

    void OnEnable()
    {
        // Play stays hidden until a mode button is pressed, so the player must pick a mode on
        // every visit before continuing.
        playBtn.gameObject.SetActive(false);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_SELECTION;
        print("PlayerPrefs.GetInt (AppConstants.LEVEL_COUNTER_STRING, " + PlayerPrefs.GetInt("trackcounter", 1));
        SelectionBGSoundManageMethod();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void LevelSelectionADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(1);
    }

    private void ModeSelection(GAME_MODE selectedGameMode, int selectModeIndex)
    {
        ButtonClickSound();
            playBtn.gameObject.SetActive(true);
        Singleton<GameManager>.Instance.gameMode = selectedGameMode;
        glowingObject[0].SetActive(false);
        glowingObject[1].SetActive(false);
        // Both glow objects are switched off first so that exactly one is lit. For example,
        // pressing career after practice turns index 0 off and index 1 on.
        glowingObject[selectModeIndex].SetActive(true);
        print("GameManager.Instance.gameMode " + Singleton<GameManager>.Instance.gameMode);
    }


    public void PlayButtonMethod()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.HideAllUIElement();
        if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.PRACTICE_MODE)
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.PracticeMode);
        }
        if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE)
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.levelSelection);
        }
    }

    private void OnBackButtonMethod()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
    }
    public void Init()
    {
        // Each lambda binds a button to its mode and glow index (practice 0, career 1), so this
        // order must match the order of glowingObject.
        practiceBtn.onClick.AddListener(() => ModeSelection(GAME_MODE.PRACTICE_MODE, 0));
        carreerBtn.onClick.AddListener(() => ModeSelection(GAME_MODE.CAREER_MODE, 1));

        backBtn.onClick.AddListener(OnBackButtonMethod);
        playBtn.onClick.AddListener(PlayButtonMethod);
    }
    // Use this for Ad Remove Listener
    public void RemoveAdListener()
    {

    }
    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }

    void SelectionBGSoundManageMethod()
    {
        // The three audio objects are looked up by name on every enable, so they must exist in the
        // scene under exactly these names. Gameplay and menu music stop and the selection music
        // plays.
        GameObject.Find("GP_Sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("SS_Sound").GetComponent<AudioSource>().Play();
        GameObject.Find("MM_Sound").GetComponent<AudioSource>().Stop();

    }
}
