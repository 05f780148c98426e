/*
 * Runs the scripted parts of a career level. On Awake it picks a camera slot and moves the buses
 * to their spots for levels 2 and 6. It then shows the play UI, or on level 6 starts the plane
 * landing coroutine. Update polls Parking's static flags, and when a parking first succeeds,
 * TruckParkedSuccessfully hides the parking markers. It then starts either the prisoner walk
 * sequence or a delayed win. That sequence ends in the win dialog or, on level 6 stages 1 and 2,
 * hands control to the next vehicle through ChangeCamera. levelCounter counts parkings and chooses
 * the stage, while isFirstTime blocks re-entry until a stage hands over.
 */
using UnityEngine;
using System.Collections;

public class LevelLogic : MonoBehaviour
{

	GameObject subLevel;

	public GameObject animationCameraObject;
	public GameObject mainCamera;
	/// <summary>
	/// Read at index cameraCounter - 1; each entry gives the local position and rotation the
	/// animation camera jumps to for one cutscene.
	/// </summary>
	public GameObject[] animationCameraPositionArray;
	public GameObject jailObject;
	public GameObject jailObjectTwo;
	GameObject levelSix_1;
	int numberOfLevel;
	/// <summary>
	/// Number of parkings handled in this scene; on level 6 the values 1, 2 and 3 select the stage.
	/// </summary>
	int levelCounter;
	/// <summary>
	/// One-based slot into animationCameraPositionArray, advanced after every cutscene; level 1
	/// starts at slot 1 (index 0), and level 6 starts at 5 so its three parkings use indices 4, 5
	/// and 6.
	/// </summary>
	int cameraCounter;
	int levelSixCounter;
	float scaleX;
	float scaleY;
	float scaleZ;
	/// <summary>
	/// Latch so one parking is handled per stage: cleared on success and set again only when a
	/// level 6 stage hands over to the next vehicle.
	/// </summary>
	bool isFirstTime;

	// Use this for initialization
	void Awake ( )
	{
	
		Singleton<GameManager>.Instance.gameMap = GameObject.Find("M_Map");
		isFirstTime = true;
		Singleton<GameManager>.Instance.rccCanvas = GameObject.Find ("RCC_Canvas");
		Singleton<GameManager>.Instance.HideRCCCanvas ();
		scaleX = 0;
		scaleY = 0;
		scaleZ = 0;
		levelCounter = 0;
		if (Singleton<GameManager>.Instance.currentGameLevel == 6) {
			cameraCounter = 5;
		} else {
			cameraCounter = Singleton<GameManager>.Instance.currentGameLevel;
		}
		// Buses are moved to their level spots here, before any UI or coroutine uses them.
		VehiclePosition ();

		// Open UI and Stop Timer
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
			if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.CAREER_MODE) {
				Singleton<UIManager>.Instance.HideAllUIElement ();

				if (Singleton<GameManager>.Instance.currentGameLevel != 6) {
					Singleton<GameManager>.Instance.ShowMiniMap ();
					Singleton<GameManager>.Instance.HideRCCCanvas ();
					Singleton<UIManager>.Instance.ShowUIElement (UIElementName.gamePlayScreen);
					Singleton<UIManager>.Instance.ShowUIElement (UIElementName.levelInfoDialog);
				} else {
					Singleton<GameManager>.Instance.HideMiniMap ();
					// LevelSixMethod keeps the landing flag set for 16 seconds after its first 1
					// second wait, so the play UI appears about 17 seconds in.
					StartCoroutine (LevelSixMethod (16));
				}
			}
		}
	}

	void Start ( )
	{
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
			GamePlayBGSoundManageMethod ();
			if (Singleton<GameManager>.Instance.currentGameLevel <= 3) {
				// Levels 1 to 3 collect their prisoners once here; level 6 fills this same list
				// again for each stage in TruckParkedSuccessfully.
				Singleton<GameManager>.Instance.prisonerPoliceGameObject = GameObject.FindGameObjectsWithTag ("Prisoner");
			}
			if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
				// Level 1 hides the timer by scaling it to zero; RemainingTime also never counts
				// down on level 1.
				GameObject.Find("Timer").transform.localScale = new Vector3 (0, 0, 0);
			}
		}
			
	}

	void Update ( )
	{
		// Polled every frame while the trigger stays occupied; TruckParkedSuccessfully filters
		// repeats itself.
		if (Parking.playerOnTriggerStayStatus) {
			TruckParkedSuccessfully ();
		}
		if (Singleton<GameManager>.Instance.levelSixAnimationCanPlay) {
			Singleton<GameManager>.Instance.levelSixAnimationCanPlay = false;
		}
	}

	public void TruckParkedSuccessfully ( )
	{

		// Both flags are needed; clearing Parking.isParked and isFirstTime makes later frames of
		// the same stay do nothing.
		if (isFirstTime && Parking.isParked) {
			isFirstTime = false;
			Parking.isParked = false;
			print ("Enter in Valueeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeee");

			// DEstory Coloured Mesh Renderer

			if (GameObject.Find ("FL_Cube") != null && GameObject.Find ("BR_Cube") != null) {
				GameObject.Find ("BR_Cube").transform.localScale = new Vector3 (0, 0, 0);
				GameObject.Find ("FL_Cube").transform.localScale = new Vector3 (0, 0, 0);
				GameObject.Find ("BR_Cube").transform.localPosition = new Vector3 (0, 100, 0);
				GameObject.Find ("FL_Cube").transform.localPosition = new Vector3 (0, 100, 0);
				GameObject.Find ("BR_Cube").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("FL_Cube").GetComponent<BoxCollider> ().enabled = false;
			}
			if (GameObject.Find ("D_Arrow") != null) {
				GameObject.Find ("D_Arrow").transform.localScale = new Vector3 (0, 0, 0);
			}
			if (GameObject.Find ("ParkingIndication") != null) {
				GameObject.Find ("ParkingIndication").transform.localScale = new Vector3 (0, 0, 0);
			}
			if (GameObject.Find ("mapIndication") != null) {
				GameObject.Find ("mapIndication").GetComponent<bl_MiniMapItem> ().DestroyItem (true);
			}
			// Counted once per handled parking, next to levelCounter.
			HidePassenger.prisonerDetectCounter++;
			levelCounter++;
			// Level 1
			if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
				Singleton<GameManager>.Instance.HideRCCCanvas();
				Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
				StartCoroutine (Passengers_Animation_Method(5));
			}
			// Level 2
			if (Singleton<GameManager>.Instance.currentGameLevel == 2) {
				Singleton<GameManager>.Instance.HideRCCCanvas();
				Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
				StartCoroutine (Passengers_Animation_Method(5));
			}
			// Level 3
			if (Singleton<GameManager>.Instance.currentGameLevel == 3) {
				Singleton<GameManager>.Instance.HideRCCCanvas();
				Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
				StartCoroutine (Passengers_Animation_Method(5));
			}
			// Level 4
			if (Singleton<GameManager>.Instance.currentGameLevel == 4) {
				// Level 4 skips the cutscene and wins after 1 second; level 5 has no branch here.
				StartCoroutine (GameWin_Wait (1));
			}

			// Level 6
			if (Singleton<GameManager>.Instance.currentGameLevel == 6) {
				// First level 6 parking: the level root's child 0 is swapped for child 1, and the
				// prisoner list is rebuilt by index from the children of Prisoners6_1.
				if (levelCounter == 1) {
					// Level Manager White Prank is In Array at Index [0]

					Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager> ().levelsArray [Singleton<GameManager>.Instance.currentGameLevel - 1].transform.GetChild (0).gameObject.SetActive (false);
					Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager> ().levelsArray [Singleton<GameManager>.Instance.currentGameLevel - 1].transform.GetChild (1).gameObject.SetActive (true);
					levelSix_1 = GameObject.Find ("Prisoners6_1");
					Singleton<GameManager>.Instance.prisonerPoliceGameObject = new GameObject[4]; // 4 is the Police men
					for (int i = 0; i < levelSix_1.transform.childCount; i++) {
						Singleton<GameManager>.Instance.prisonerPoliceGameObject [i] = levelSix_1.transform.GetChild (i).gameObject;
					}
					Singleton<GameManager>.Instance.HideRCCCanvas();
					Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
					StartCoroutine (Passengers_Animation_Method(10));
				} else {
					// Level Manager White Prank is In Array at Index [1]
					Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager> ().levelsArray [Singleton<GameManager>.Instance.currentGameLevel - 1].transform.GetChild (1).gameObject.SetActive (false);
					Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager> ().levelsArray [Singleton<GameManager>.Instance.currentGameLevel - 1].transform.GetChild (2).gameObject.SetActive (true);
					Singleton<GameManager>.Instance.HideRCCCanvas();
					Singleton<GameManager>.Instance.prisonerPoliceGameObject = GameObject.FindGameObjectsWithTag ("Prisoner");
					Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
					StartCoroutine (Passengers_Animation_Method(10));
				}
			}
				



			
		}
	}

	/// <summary>
	/// Pauses the timer and starts the camera cut, then plays the prisoner walk. Its total time
	/// follows from the waits. Level 1 with three prisoners waits 1 s for the jail bars, 2 s, then
	/// 0.5 s per prisoner and 5 s, which is 9.5 s. Only after that does it choose between the win
	/// dialog and a level 6 hand-over.
	/// </summary>
	IEnumerator Passengers_Animation_Method (int waitSec )
	{
		Singleton<GameManager> .Instance.HideMiniMap ();
		RemainingTime.IsPaused = true;
		// Started as its own coroutine, so the camera swap does not delay this sequence.
		StartCoroutine (CameraVehicleSetting ());
		if (levelCounter == 3) {
			yield return new WaitForSeconds (1);
			// Only on the third parking of the scene, jailObjectTwo slides 8 units along negative
			// x over 4 seconds.
			iTween.MoveBy (jailObjectTwo, iTween.Hash ("x", -8, "time", 4f));

		}
		if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
			yield return new WaitForSeconds (1);
			jailObject.GetComponent<Animator> ().SetBool ("jailBarState", true);
		} 
		yield return new WaitForSeconds (2);
		foreach (GameObject walkPassenger in Singleton<GameManager>.Instance.prisonerPoliceGameObject) {
			// Enables the first MonoBehaviour on each prisoner and starts its walk clip, one every
			// half second.
			walkPassenger.GetComponent<MonoBehaviour> ().enabled = true;
			walkPassenger.GetComponent<Animation> ().Play ("walk solldier");
			yield return new WaitForSeconds (.5f);

			 
		}
		yield return new WaitForSeconds (waitSec);
	

		// Check If Level is 5 Then Game Win

		if(Singleton<GameManager> .Instance.currentGameLevel <= 5 || (Singleton<GameManager> .Instance.currentGameLevel == 6 && levelCounter == 3 )){
			Singleton<UIManager>.Instance.HideAllUIElement();
			Singleton<GameManager>.Instance.HideRCCCanvas();
			Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameWinDialog);
		}

		else {
			// Returns from the cutscene to the driving camera and UI before switching the player
			// vehicle.
			mainCamera.SetActive (true);
			animationCameraObject.SetActive (false);
			Singleton<GameManager>.Instance.ShowRCCCanvas ();
			Singleton<UIManager>.Instance.ShowUIElement (UIElementName.gamePlayScreen);
			UIGamePlayScreen.levelSixCameraCounter++;
			if (levelCounter == 1) {
				// Stage 1 hands control to AirPortBus and stage 2 to PrisonerBus, both followed at
				// distance 17 and height 6.
				ChangeCamera ("AirPortBus", 17, 6);
			}
			if (levelCounter == 2) {
				ChangeCamera ("PrisonerBus", 17, 6);
			}
			Singleton<GameManager>.Instance.ShowMiniMap ();
			// Re-arming isFirstTime lets the next parking of level 6 be handled; the timer resumes
			// at the same moment.
			isFirstTime = true;
			RemainingTime.IsPaused = false;
		}
	}

	/// <summary>
	/// Runs the level 6 opening. It pauses the timer and follows AirPlanePlayer from distance 40
	/// and height 12, with the far clip widened to 500 during the landing. It sets AirPlaneCanLand
	/// after 1 s and clears it after waitSec more. It then sets the far clip back to 200 and hands
	/// the plane to physics by disabling its Animator and turning off kinematic. Last it shows the
	/// info dialog, resumes the timer and enables child 0 of the level root, which the first
	/// parking later disables.
	/// </summary>
	IEnumerator LevelSixMethod (float waitSec )
	{
		RemainingTime.IsPaused = true;
		Singleton<GameManager> .Instance.playerGameObject = GameObject.Find ("AirPlanePlayer");
		mainCamera.GetComponent<CameraFollow> ().playerCar = Singleton<GameManager> .Instance.playerGameObject.transform;
		mainCamera.GetComponent<CameraFollow> ().height = 12;
		mainCamera.GetComponent<CameraFollow> ().distance = 40;
		Singleton<GameManager>.Instance.playerGameObject.GetComponent <Animator> ().enabled = true;
		mainCamera.GetComponent<Camera> ().farClipPlane = 500;
		yield return new WaitForSeconds (1);
		Singleton<GameManager>.Instance.playerGameObject.GetComponent<Animator> ().SetBool ("AirPlaneCanLand", true);
		yield return new WaitForSeconds (waitSec);
		Singleton<GameManager>.Instance.playerGameObject.GetComponent<Animator> ().SetBool ("AirPlaneCanLand", false);
		mainCamera.GetComponent<Camera> ().farClipPlane = 200;

		Singleton<GameManager>.Instance.playerGameObject.GetComponent <Animator> ().enabled = false;
		Singleton<GameManager>.Instance.playerGameObject.GetComponent <Rigidbody>().isKinematic = false;
		Singleton<UIManager>.Instance.ShowUIElement (UIElementName.levelInfoDialog);
		RemainingTime.IsPaused = false;
		Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager> ().levelsArray [Singleton<GameManager>.Instance.currentGameLevel - 1].transform.GetChild (0).gameObject.SetActive (true);
	}

	IEnumerator CameraVehicleSetting ( )
	{
		yield return new WaitForSeconds (0);
		mainCamera.SetActive (false);
		animationCameraObject.SetActive (true);
		// Freezes the current player vehicle for the cutscene; ChangeCamera makes the next bus
		// non-kinematic again.
		Singleton<GameManager>.Instance.playerGameObject.GetComponent <Rigidbody>().isKinematic = true;
		print ("Print the camera Values" + cameraCounter);
		// cameraCounter must stay between 1 and the array length, or this index is out of range.
		animationCameraObject.transform.localRotation = animationCameraPositionArray [cameraCounter-1].transform.localRotation;
		animationCameraObject.transform.localPosition = animationCameraPositionArray [cameraCounter-1].transform.localPosition;
		cameraCounter++;
	}

	IEnumerator GameWin_Wait (float wait )
	{
		yield return new WaitForSeconds (wait);
		Singleton<GameManager>.Instance.HideRCCCanvas();
		// Calls LevelManager.GameWin through the object it registered in GameManager.
		Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
			
	}

	/// <summary>
	/// Makes the named vehicle the player and points the follow camera, the minimap target and the
	/// play screen's follow object at it or its first child. levelCounter picks which controller
	/// pair to swap. Stage 1 turns the plane's controller off and the airport bus's on; stage 2
	/// moves from the airport bus to the prisoner bus.
	/// </summary>
	void ChangeCamera (string vehicleName ,float localDistance , float localHeight )
	{
		Singleton<GameManager> .Instance.playerGameObject = GameObject.Find (vehicleName);
		mainCamera.GetComponent<CameraFollow> ().playerCar = GameObject.Find (vehicleName).transform.GetChild (0).transform;
		mainCamera.GetComponent<CameraFollow> ().distance = localDistance;
		mainCamera.GetComponent<CameraFollow> ().height = localHeight;
		if (levelCounter == 1) {
			Singleton<GameManager> .Instance.airPlaneGameObject.GetComponent<RCCCarControllerV2> ().enabled = false;
			Singleton<GameManager> .Instance.airportBusGameObject.GetComponent<RCCCarControllerV2> ().enabled = true;
			Singleton<GameManager> .Instance.airportBusGameObject.GetComponent<Rigidbody> ().isKinematic = false;
			Singleton<GameManager> .Instance.miniMapGameObject.GetComponent<bl_MiniMap> ().m_Target =
			GameObject.Find (vehicleName).transform.gameObject;
			GameObject.Find ("GamePlayScreen").GetComponent<UIGamePlayScreen> ().cameraFollowObj = 
				GameObject.Find(vehicleName).transform.GetChild(0).gameObject;
		
		}
		if (levelCounter == 2) {
			Singleton<GameManager> .Instance.airportBusGameObject.GetComponent<RCCCarControllerV2> ().enabled = false;
			Singleton<GameManager> .Instance.prisonerBusGameObject.GetComponent<RCCCarControllerV2> ().enabled = true;
			Singleton<GameManager> .Instance.prisonerBusGameObject.GetComponent<Rigidbody> ().isKinematic = false;
			Singleton<GameManager> .Instance.miniMapGameObject.GetComponent<bl_MiniMap> ().m_Target =
			Singleton<GameManager> .Instance.prisonerBusGameObject;
			GameObject.Find ("GamePlayScreen").GetComponent<UIGamePlayScreen> ().cameraFollowObj = 
			GameObject.Find(vehicleName).transform.GetChild(0).gameObject;
		}
	}

	void VehiclePosition ()
	{
		// Copies the local position and rotation of marker objects onto the buses for levels 2 and
		// 6; other levels keep their scene placement.
		if (Singleton<GameManager> .Instance.currentGameLevel == 2) {
			GameObject.Find ("PrisonerBus").transform.localPosition = GameObject.Find ("PrisonerBus_P_Level2").transform.localPosition;
			GameObject.Find ("PrisonerBus").transform.localRotation = GameObject.Find ("PrisonerBus_P_Level2").transform.localRotation;
		}
		if (Singleton<GameManager> .Instance.currentGameLevel == 6) {
			GameObject.Find ("PrisonerBus").transform.localPosition = GameObject.Find ("PrisonerBus_P_Level6_2").transform.localPosition;
			GameObject.Find ("PrisonerBus").transform.localRotation = GameObject.Find ("PrisonerBus_P_Level6_2").transform.localRotation;
			GameObject.Find ("AirPortBus").transform.localPosition = GameObject.Find ("Airport_P_Level6_2").transform.localPosition;
			GameObject.Find ("AirPortBus").transform.localRotation = GameObject.Find ("Airport_P_Level6_2").transform.localRotation;
		}
	}

	void GamePlayBGSoundManageMethod ( )
	{
		// Stops every sound except Button; unlike practice mode, no gameplay track is started
		// here.
		Singleton<SoundManager> .Instance.StopExcept (SoundName.Button);
	}

}
