/*
 * Level-description dialog that keeps the game paused. Enabling it sets timeScale to 0 and pauses
 * the RemainingTime timer, and disabling it resumes the timer. Its close button restores time and
 * shows the vehicle canvas, the mini-map and the gameplay screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelInfoDialog : UIElement
{

    [SerializeField]
    private Button hideInfoDialogButton;

	// Use this for initialization
	void Awake () {
		ApplyAdListener ();
	}
	
	void Start () {
		
	}

    void Update()
    {

    }

    void OnEnable()
    {
        Time.timeScale = 0;
        RemainingTime.IsPaused = true;
    }

    void OnDisable()
    {
        RemainingTime.IsPaused = false;
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        hideInfoDialogButton.onClick.AddListener(HideInfoDialog);
    }

    void HideInfoDialog()
    {
        Time.timeScale = 1;
        if (Singleton<GameManager>.Instance.currentGameLevel == 6)
        {
            // On level 6, closing this dialog also sets the flag that lets that level's animation
            // play.
            Singleton<GameManager>.Instance.levelSixAnimationCanPlay = true;
        }

        Singleton<GameManager>.Instance.ShowRCCCanvas();
        Singleton<GameManager>.Instance.ShowMiniMap();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.levelInfoDialog);
    }
    
}
