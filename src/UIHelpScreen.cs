/*
 * Help overlay with one close button, wired once in Awake. The button plays the click sound, shows
 * the ad banner again and hides the help screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHelpScreen : UIElement {

    [SerializeField]
    private Button hideHelpScreenBtn;
	// Use this for initialization
	void Awake () 
    {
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
		hideHelpScreenBtn.onClick.AddListener(OnHideHelpScreenBtnMethod);
    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }


    #region On Button Click Methds
	public void OnHideHelpScreenBtnMethod()
	{
        ButtonClickSound();
		// Brings back the banner that UIMainMenu.OnHelpBtn hides before opening this screen.
		ConsoliAds.Instance.ShowBanner();
        print("hide HelpScreen button");
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.helpScreen);
    }
    #endregion

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
}
