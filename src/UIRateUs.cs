/*
 * Rate-us prompt with three buttons, each of which returns to the main menu. Yes opens the rating
 * URL supplied by ConsoliAds. Later simply closes the prompt. No opens a pre-filled feedback email
 * through a mailto link.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRateUs : UIElement
{

    [SerializeField]
    private Button rateUsYesBtn;
    [SerializeField]
    private Button rateUsLaterBtn;
    [SerializeField]
    private Button rateUsNoBtn;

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


    void OnDisable()
    {
        RemoveAdListener();
    }

    // Use this for Ad Initialized Listener
    void ApplyAdListener()
    {
        rateUsYesBtn.onClick.AddListener(OnRateUsYesMethod);
        rateUsLaterBtn.onClick.AddListener(OnRateUsLaterMethod);
        rateUsNoBtn.onClick.AddListener(OnRateUsNoMethod);
    }

    // Use this for Ad Remove Listener
    void RemoveAdListener()
    {

    }


    #region On Button Click Methods
    public void OnRateUsYesMethod()
    {
        ButtonClickSound();
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);
        print("rate us yes button");
    }

    public void OnRateUsLaterMethod()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);
        print("rate us Later button");
    }

    public void OnRateUsNoMethod()
    {
        SendEmail();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);
        ButtonClickSound();
        print("rate us No button");
    }
    #endregion

    public void SendEmail()
    {
        string email = "support@gamestudio.example";
        // Subject and body are URL-escaped so that spaces and the separators survive inside the
        // mailto query string.
        string subject = MyEscapeURL("Feeback");
        string body = "City Road Construction Simulator" + " | " + "Google Play" + " | " + "Verision 1.0";
        string encodedBody = MyEscapeURL(body);
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + encodedBody);
    }

    string MyEscapeURL( string url )
    {
        return WWW.EscapeURL(url).Replace("+","%20");
    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
}
