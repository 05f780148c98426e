/*
 * An alert dialog that halts play while it is visible. OnEnable pauses RemainingTime, the audio
 * listener and Time.timeScale, and OnDisable restores all three. Awake wires its button to clear
 * the UI and show the gameplay screen.
 */
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;

public class UIBackParkAlertDialog : UIElement {
	[SerializeField]
	private Button hideInfoDialogButton;



	#region Mono Methods
	void Awake()
	{
		ApplyAdListener ();
	}

	// Use this for initialization
	void Start () {
		
	}

	void Update () {

	}
	#endregion



	void OnEnable()
	{
		RemainingTime.IsPaused = true;
		AudioListener.pause = true;
		Time.timeScale = 0;

	}

	void OnDisable()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
		RemainingTime.IsPaused = false;
	}

	#region private methods

	void ApplyAdListener()
	{
		hideInfoDialogButton.onClick.AddListener (HideInfoDialog);
	}

	void HideInfoDialog()
	{
		Time.timeScale = 1;
		UIManager.Instance.HideAllUIElement ();
		UIManager.Instance.ShowUIElement (UIElementName.gamePlayScreen);
	}

	#endregion

}
