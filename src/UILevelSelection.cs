/*
 * Runs the career-mode level picker. Awake wires six level buttons to SelectLevel with 1-based
 * track numbers, and wires the back and play buttons. Each OnEnable sets GameManager's mode and
 * status, locks every level past the "trackcounter" PlayerPrefs value (default 1), resets the
 * mission panel and starts the selection music. Choosing an unlocked level stores its number in
 * GameManager.currentGameLevel and reveals Play. Play then asks UIManager to hide all panels and
 * show the loading screen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;



public class UILevelSelection : UIElement {


	[HeaderAttribute("Level Selection Buttons")]
	[SerializeField] private Button[] levelBtn;
	
	[HeaderAttribute("Level Lock Images")]
	[SerializeField] private Image[] levelLock;
	
	[SerializeField]
	[HeaderAttribute("Back Button")]
	private Button backBtn;
	
	[SerializeField]
	[HeaderAttribute("Play Button")]
	private Button playBtn;

	[HeaderAttribute("Mission Description GameObject")]
	public GameObject missionDescriptionObject;
	
	[HeaderAttribute("Mission Description Sprite")]
	public Sprite[] missionSpritesArray;

	[HeaderAttribute("Lock Sprite")]
	public Sprite lockSprite;

	public GameObject adsGameObject;


	void Awake()
	{
		Init ();
	}

	void Start ()
	{
		
		LevelSelectionADs();

	}

	void OnEnable()
	{
		Singleton<GameManager>.Instance.gameMode = GAME_MODE.CAREER_MODE;
		// Play stays hidden until an unlocked level is chosen in this visit to the panel.
		playBtn.gameObject.SetActive(false);
		Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_SELECTION;

		print ("PlayerPrefs.GetInt (AppConstants.LEVEL_COUNTER_STRING, " + PlayerPrefs.GetInt ("trackcounter", 1));

		for (int I = 0; I < levelLock.Length; I++){
			print ("Value of I is  "+I);
			if (I >  PlayerPrefs.GetInt ("trackcounter", 1) - 1) {

				levelLock[I].gameObject.SetActive(true);
				print ("level Locked "+I);
			}
			else
			{
				print ("level UnLocked "+I);
				
				levelLock[I].gameObject.SetActive(false);
				
			}
			
			
			
		}


		missionDescriptionObject.gameObject.SetActive(false);
		// Opening always resets the description to the first mission's sprite.
		missionDescriptionObject.GetComponent<Image>().sprite=missionSpritesArray[0];

		SelectionBGSoundManageMethod();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	
	#region Showing and Hiding ads
	void LevelSelectionADs() {
		
		adsGameObject.GetComponent<SceneAds>().SceneAdMethod(1);
		
	}
	
	#endregion

	void SelectLevel(int trackNum)
	{
		ButtonClickSound ();

		missionDescriptionObject.gameObject.SetActive(true);

		// trackNum is 1-based and is compared against the same counter; with a counter of 3,
		// picking level 4 shows lockSprite and hides Play.
		if (trackNum <= PlayerPrefs.GetInt ("trackcounter", 1)) {
			playBtn.gameObject.SetActive(true);
			Singleton<GameManager>.Instance.currentGameLevel = trackNum;
			print ("GameManager.Instance.currentLevel); " + Singleton<GameManager>.Instance.currentGameLevel);
			// The sprite array is 0-based, so track 2 uses missionSpritesArray[1].
			missionDescriptionObject.GetComponent<Image>().sprite=missionSpritesArray[trackNum - 1];
		}
		else{
			missionDescriptionObject.GetComponent<Image>().sprite=lockSprite;
			playBtn.gameObject.SetActive(false);

		}
	}

	public void PlayButtonMethod()
	{
		ButtonClickSound ();

		// OnEnable does not reset currentGameLevel, so a value kept in GameManager from earlier
		// also passes this check.
		if (Singleton<GameManager>.Instance.currentGameLevel >= 1){
			Singleton<UIManager>.Instance.HideAllUIElement();
			Singleton<UIManager>.Instance.ShowUIElement(UIElementName.loadingScreen);
		}
		
	}

	void OnBackButtonMethod()
	{
		ButtonClickSound();

		Singleton<UIManager>.Instance.HideAllUIElement();
		Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
	}


	public void Init()
	{	
		

		// Button index i maps to track i+1, which needs at least six entries in levelBtn.
		levelBtn[0].onClick.AddListener (()=>{SelectLevel(1);});
		levelBtn[1].onClick.AddListener (()=>{SelectLevel(2);});
		levelBtn[2].onClick.AddListener (()=>{SelectLevel(3);});
		levelBtn[3].onClick.AddListener (()=>{SelectLevel(4);});
		levelBtn[4].onClick.AddListener (()=>{SelectLevel(5);});
		levelBtn[5].onClick.AddListener (()=>{SelectLevel(6);});

		backBtn.onClick.AddListener (OnBackButtonMethod);
		playBtn.onClick.AddListener (PlayButtonMethod);


	}

	public void RemoveAdListener()
	{
	}
	
	

	
	
	void ButtonClickSound()
	{
		Singleton<SoundManager>.Instance.Play(SoundName.Button);
	}

	void SelectionBGSoundManageMethod()
	{
		
  // Other sounds are stopped before the selection music starts, but the button click is kept so it
  // can still be heard.
  Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
  Singleton<SoundManager>.Instance.Play(SoundName.SelectionScene);
		
		
	}
	

}
