/*
 * In-play HUD that attaches the camera to the current level's vehicle and handles the pause,
 * camera-rotation and level-info buttons. Awake switches off the driving controller on all four
 * vehicles. Each OnEnable then calls init, which in career mode picks the vehicle by level, points
 * the follow camera and mini-map at it, and turns only that vehicle's controller and physics back
 * on. Pause and info both hide this screen and the vehicle canvas, open a dialog and freeze time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGamePlayScreen : UIElement
{
    [SerializeField]
    private Button pauseBtn;

    [SerializeField]
    private Button cameraBtn;

    [SerializeField]
    private Button levelInfoBtn;

    [Header("Main Camera Obj")]
    private Camera mainCameraObj;

    [Header("Camera Object to Rotate")]
    [HideInInspector]
    public GameObject cameraFollowObj;

    [Header("Level Description Game Object")]
    public GameObject levelDescriptionObj;

    [Header("Level Info Sprites")]
    public Sprite[] levelInfoSprites;

    public Sprite freeModeLevelInfo;

    bool isFirstTime;

    Quaternion currentRotation;

    float cameraAngle;

    /// <summary>
    /// This field is static, so it is shared by all instances and outlives scene reloads. Awake
    /// resets it to 0, and level 6 only attaches the camera while it is still 0.
    /// </summary>
    public static int levelSixCameraCounter;

    void Awake()
    {
        ApplyAdListener();
        levelSixCameraCounter = 0;
        // All four vehicles start without a controller, so only the one chosen in init can be
        // driven. The names must match scene objects exactly.
        GameObject.Find("PrisonerBus").GetComponent<RCCCarControllerV2>().enabled = false;
        GameObject.Find("AirPortBus").GetComponent<RCCCarControllerV2>().enabled = false;
        GameObject.Find("Carrier").GetComponent<RCCCarControllerV2>().enabled = false;
        GameObject.Find("AirPlanePlayer").GetComponent<RCCCarControllerV2>().enabled = false;
    }

    // Use this for initialization
    void Start()
    {
        cameraAngle = 45;
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            currentRotation = cameraFollowObj.transform.localRotation;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        init();
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            Singleton<SoundManager>.Instance.Play(SoundName.GamePlay);
            if (isFirstTime)
            {
                isFirstTime = false;
                if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE)
                {
                    // Career levels are numbered from 1, so level n shows levelInfoSprites[n-1].
                    // For example, level 3 shows element 2.
                    levelDescriptionObj.GetComponent<Image>().sprite = levelInfoSprites[Singleton<GameManager>.Instance.currentGameLevel - 1];
                }
                else
                {

                    levelDescriptionObj.GetComponent<Image>().sprite = freeModeLevelInfo;
                }
            }
        }
    }
    void OnDisable()
    {

    }


    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        pauseBtn.onClick.AddListener(OnPauseBtn);
        cameraBtn.onClick.AddListener(OnCameraChangeBtn);
        levelInfoBtn.onClick.AddListener(OnGameInfoBtn);
    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }

    #region On Button Click Methods
    public void OnCameraChangeBtn()
    {
        ButtonClickSound();
        // Each press applies the stored yaw and then adds 45, so successive presses give 45, 90
        // ... 315. The eighth press finds 360, resets it to 0 and applies 0, which closes an
        // eight-step cycle. Exact float equality works here because multiples of 45 are stored
        // exactly.
        if (cameraAngle == 360)
        {
            cameraAngle = 0;
        }
        cameraFollowObj.transform.localRotation = Quaternion.Euler(0, cameraAngle, 0);
        cameraAngle = cameraAngle + 45;
    }
    public void OnPauseBtn()
    {
        ButtonClickSound();
        Singleton<GameManager>.Instance.HideRCCCanvas();
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePauseDialog);
        // A timeScale of 0 freezes physics and scaled time until something sets it back to 1.
        Time.timeScale = 0;
    }

    public void OnGameInfoBtn()
    {
        ButtonClickSound();
        Singleton<GameManager>.Instance.HideRCCCanvas();
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.levelInfoDialog);

        if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE)
        {
            levelDescriptionObj.GetComponent<Image>().sprite = levelInfoSprites[Singleton<GameManager>.Instance.currentGameLevel - 1];
        }
        else
        {
            levelDescriptionObj.GetComponent<Image>().sprite = freeModeLevelInfo;
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// The named object must exist, and its first child must be the camera target. The follow
    /// camera tracks that child, while the mini-map targets the parent vehicle. Enabling the
    /// controller and making the rigidbody non-kinematic hands the vehicle over to player input and
    /// physics.
    /// </summary>
    public void CameraAssingingAndPositioning(string currentPlayerString, float localDistance, float localHeight)
    {
        Singleton<GameManager>.Instance.playerGameObject = GameObject.Find(currentPlayerString);
        cameraFollowObj = GameObject.Find(currentPlayerString).transform.GetChild(0).gameObject;
        mainCameraObj.GetComponent<CameraFollow>().playerCar = cameraFollowObj.transform;
        mainCameraObj.GetComponent<CameraFollow>().distance = localDistance;
        mainCameraObj.GetComponent<CameraFollow>().height = localHeight;
        print("cameraFollowObj.transform.parent.gameObject" + cameraFollowObj.transform.parent.gameObject);
        Singleton<GameManager>.Instance.miniMapGameObject.GetComponent<bl_MiniMap>().m_Target = cameraFollowObj.transform.parent.gameObject;
        Singleton<GameManager>.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().enabled = true;
        Singleton<GameManager>.Instance.playerGameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
    #endregion


    void init()
    {
        isFirstTime = true;
        // The camera is found by name here instead of being serialized, so it must be assigned
        // before CameraAssingingAndPositioning uses it below.
        mainCameraObj = GameObject.Find("MainCamera").GetComponent<Camera>();
        print(" --------------------------- UI MANAGER , GAME PLAY SCREEN --------------------------- ");
        print("Camera Assign to Tanker---------Game Play UI Dialog");

        if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE)
        {
            // Levels 1 and 2 share the same vehicle. Levels 5 and 6 use the aircraft with a wider
            // camera distance and height (40 and 12). Level 5 also shortens the far clip plane to
            // 200.
            switch (Singleton<GameManager>.Instance.currentGameLevel)
            {
                case 1:
                    CameraAssingingAndPositioning("PrisonerBus", 17, 6);
                    print("Camera Assign to Tanker---------------------------");
                    break;
                case 2:
                    CameraAssingingAndPositioning("PrisonerBus", 17, 6);
                    break;
                case 3:
                    CameraAssingingAndPositioning("AirPortBus", 17, 6);
                    break;
                case 4:
                    CameraAssingingAndPositioning("Carrier", 17, 6);
                    break;
                case 5:
                    CameraAssingingAndPositioning("AirPlanePlayer", 40, 12);
                    mainCameraObj.farClipPlane = 200;
                    break;
                case 6:
                    if (levelSixCameraCounter == 0)
                    {
                        CameraAssingingAndPositioning("AirPlanePlayer", 40, 12);
                    }
                    break;
            }
            mainCameraObj.GetComponent<CameraFollow>().playerCar = cameraFollowObj.transform;
        }
    }
}
