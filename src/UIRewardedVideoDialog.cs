/*
 * Dialog offering a rewarded video. It keeps time running (timeScale 1) but pauses the
 * RemainingTime timer until the dialog is disabled. Watch Video asks SceneAds to play the rewarded
 * ad, and Main Menu returns to the menu. The cross button falls back to the fail dialog and
 * freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRewardedVideoDialog : UIElement {
    public GameObject sceneADsGameObject;

    [SerializeField]
    private Button mainMenuBtn;
    [SerializeField]
    private Button watchVideoBtn;
    [SerializeField]
    private Button crossBtn;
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
        Time.timeScale = 1;
        RemainingTime.IsPaused = true;
    }

    void OnDisable()
    {
        RemainingTime.IsPaused = false;
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        watchVideoBtn.onClick.AddListener(OnRewardedVideoBtn);
        crossBtn.onClick.AddListener(OnCrossBtn);
    }

    void OnMainMenuBtn() { Time.timeScale = 1; Singleton<UIManager>.Instance.HideAllUIElement(); Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu); }

    void OnRewardedVideoBtn()
    {
        Time.timeScale = 1;
        sceneADsGameObject.GetComponent<SceneAds>().RewardVideoMethod();
    }
    void OnCrossBtn()
    {
        Singleton<UIManager>.Instance.HideAllUIElement(); Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameFailDialog);
        // Time is frozen after the fail dialog is shown, so the game stays paused behind it.
        Time.timeScale = 0;
    }
}
