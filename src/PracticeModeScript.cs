/*
 * In practice mode, hides all career level content and the minimap circle. It chooses one of
 * truckPlayers by the selected vehicle type and makes it the drivable, camera-followed player,
 * then shows the play UI. Start stops other sounds and plays the gameplay track.
 */
using UnityEngine;

public class PracticeModeScript : MonoBehaviour
{

	[Header ("Players Array for Practice Mode")]
	public GameObject[] truckPlayers;

	[Header ("Levels GameObject in Hierarchy")]
	public GameObject levelsObject;
	public GameObject playScreenUIObj;
	public GameObject mainCam;
	GameObject CameraObjRef;

    void Awake()
    {
		if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
			if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.PRACTICE_MODE) {

				Singleton<UIManager> .Instance.HideAllUIElement ();

				GameObject.Find ("MiniMapCircle").transform.localScale = new Vector3 (0, 0, 0);
				levelsObject.SetActive (false);
				// Mapping by type: DUMP_TRUCK uses index 3, PLOW_TRUCK 0, ROADROLLER 1 and
				// WATER_TANKER 2; any other type leaves CameraObjRef unset.
				if (Singleton<GameManager> .Instance.vehicleType == VEHICLE_TYPE.DUMP_TRUCK) {
					PraticeModeCameraSetting (truckPlayers[3], 17, 6);
				}
				if (Singleton<GameManager> .Instance.vehicleType == VEHICLE_TYPE.PLOW_TRUCK) {
					PraticeModeCameraSetting (truckPlayers[0], 17, 6);
				}
				if (Singleton<GameManager> .Instance.vehicleType == VEHICLE_TYPE.ROADROLLER) {
					PraticeModeCameraSetting (truckPlayers[1], 17, 6);
				}
				if (Singleton<GameManager> .Instance.vehicleType == VEHICLE_TYPE.WATER_TANKER) {
					PraticeModeCameraSetting (truckPlayers[2], 17, 6);
				
				}

				Singleton<UIManager>.Instance.ShowUIElement (UIElementName.gamePlayScreen);
				Singleton<UIManager>.Instance.ShowUIElement (UIElementName.levelInfoDialog);
				// CameraObjRef is set by PraticeModeCameraSetting above, so the vehicle must be
				// picked before this line.
				playScreenUIObj.GetComponent<UIGamePlayScreen> ().cameraFollowObj = CameraObjRef;
			}
		}
    }

    void Start()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
			if (Singleton<GameManager>.Instance.gameMode == GAME_MODE.PRACTICE_MODE) {
				GamePlayBGSoundManageMethod ();
			}
		}
    }

    void Update()
    {

    }

	/// <summary>
	/// The camera follows the player's first child, and enabling the controller and turning off
	/// kinematic makes the truck drivable.
	/// </summary>
	void PraticeModeCameraSetting  (GameObject currentPlayerObject , float localDistance , float localHeight )
	{
		Singleton<GameManager>.Instance.playerGameObject = currentPlayerObject;
		CameraObjRef = currentPlayerObject.transform.GetChild (0).gameObject;
		mainCam.GetComponent<CameraFollow> ().playerCar = CameraObjRef.transform;
		mainCam.GetComponent<CameraFollow> ().distance = localDistance;
		mainCam.GetComponent<CameraFollow> ().height = localHeight;
		currentPlayerObject.GetComponent<RCCCarControllerV2> ().enabled = true;
		currentPlayerObject.GetComponent<Rigidbody> ().isKinematic = false;
	}
		
    void GamePlayBGSoundManageMethod()
    {
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Play(SoundName.GamePlay);
    }
}
