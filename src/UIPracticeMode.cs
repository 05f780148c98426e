/*
 * Runs the practice-mode vehicle picker. Awake wires four vehicle buttons, each with a
 * VEHICLE_TYPE and a 1-based slot number, and wires the back and play buttons. OnEnable hides Play
 * and sets GameManager's status to LEVEL_SELECTION. Choosing a vehicle stores its type in
 * GameManager, reveals Play and highlights only that vehicle's glow. Play moves to the loading
 * screen and Back returns to the game-mode panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityEngine.SceneManagement;
using Analytics;
using EnumTypes;
using GameAnalyticsSDK;
using BansheeGz.BGSpline.Curve;



	public class UIPracticeMode : UIElement{


	public GameObject adsGameObject;

		[HeaderAttribute("Level Selection Buttons")]
		[SerializeField] private Button[] vehicleBtn;
		
		[SerializeField]
		[HeaderAttribute("Back Button")]
		private Button backBtn;
		
		[SerializeField]
		[HeaderAttribute("Play Button")]
		private Button playBtn;

	public GameObject[] glows;


		void Awake()
		{
			Init ();
		}
		
		void Start ()
		{
	
		}
		
		void OnEnable()
		{
			playBtn.gameObject.SetActive(false);
			Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_SELECTION;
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

		/// <summary>
		/// truckValue is a 1-based slot: truckValue 3 lights glows[2] and turns the other glows
		/// off. The slot must lie within the glows array.
		/// </summary>
		void SelectVehicle(VEHICLE_TYPE selectedVehicle, int truckValue)
		{
		Singleton<GameManager>.Instance.vehicleType = selectedVehicle;
			playBtn.gameObject.SetActive(true);
			ButtonClickSound ();
			glows [truckValue - 1].SetActive (true);
			for (int i = 0; i < glows.Length; i++) {
				if (i + 1 == truckValue) {
					glows [i].SetActive (true);
				} else {
					glows [i].SetActive (false);
				}
			}
		}

		/// <summary>
		/// There is no selection check here because Play only becomes visible through SelectVehicle
		/// after the panel opens.
		/// </summary>
		public void PlayButtonMethod()
		{
		ButtonClickSound ();
		
		Singleton<UIManager>.Instance.HideAllUIElement();
		Singleton<UIManager>.Instance.ShowUIElement(UIElementName.loadingScreen);
				 
		}
		
		void OnBackButtonMethod()
		{
		ButtonClickSound();

		Singleton<UIManager>.Instance.HideAllUIElement();
		// Back goes to the game-mode panel rather than the main menu.
		Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameMode);
		}
		
		public void Init()
		{	
		// Button order sets the vehicle and slot, so vehicleBtn needs four entries and glows needs
		// at least four.
		vehicleBtn[0].onClick.AddListener (()=>{SelectVehicle(VEHICLE_TYPE.PLOW_TRUCK,1);});
		vehicleBtn [1].onClick.AddListener (()=> {SelectVehicle(VEHICLE_TYPE.ROADROLLER,2);});
		vehicleBtn [2].onClick.AddListener (()=> {SelectVehicle(VEHICLE_TYPE.DUMP_TRUCK,3);});
		vehicleBtn [3].onClick.AddListener (()=> {SelectVehicle(VEHICLE_TYPE.WATER_TANKER,4);});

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
		
		// GameObject.Find looks these objects up by exact name in the active scene and returns
		// null if one is missing, which makes the chained call throw.
		GameObject.Find("GP_Sound").GetComponent<AudioSource>().Stop();
		GameObject.Find("SS_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("MM_Sound").GetComponent<AudioSource>().Stop();
		
		
	}
	
	}
