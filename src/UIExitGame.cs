/*
 * Confirmation dialog for leaving the game. Awake wires its two buttons once. Yes plays the click
 * sound and quits the application. No shows the main menu again and hides this dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExitGame : UIElement {

    [SerializeField]
    private Button exitYesBtn;
    [SerializeField]
    private Button exitNoBtn;
    // Use this for initialization
    void Awake () 
    {
        // Listeners are added in Awake, which runs once per component, so enabling and disabling
        // the dialog again does not stack duplicate click handlers.
        ApplyAdListener();
    }
	
	void Start () 
    {
	
	}

    void Update()
    {

    }

    void OnDisable()
    {
        RemoveAdListener();
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        exitYesBtn.onClick.AddListener(OnExitYesMethod);
        exitNoBtn.onClick.AddListener(OnExitNoMethod);

    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }


    #region OnButtonClickMethods
    public void OnExitYesMethod()
    {
        ButtonClickSound();
        Application.Quit();
        print("Exit yes button");
    }

    public void OnExitNoMethod()
    {
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.exit);
        ButtonClickSound();
        print("Exit No button");
    }
    #endregion

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
}
