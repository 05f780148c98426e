/*
 * Declares the game-wide enums and a single shared GameManager, reached through
 * Singleton<GameManager>.Instance. Other scripts read its current level and status from it. They
 * also call it to hide or show the vehicle HUD canvas, the map and the vehicle's audio.
 */
using UnityEngine;

/// <summary>
/// Members without explicit values count up from zero, so LEVEL_PLAY is 1 and LEVEL_SELECTION is
/// 12.
/// </summary>
public enum GAME_STATUS {
    MAIN_MENU = 0,
    LEVEL_PLAY,
    LEVEL_WON,
    LEVEL_FAIL,
    LEVEL_OPENED,
    GAME_PAUSE,
    GAME_RESUME,
    GAME_OVER,
    PRISONER_DELIVERED,
    REWARD_PANEL,
    SHOW_SUB_MENUE,
    GAME_QUIT,
    LEVEL_SELECTION,
};

public enum TRUCK_TYPE
{
    FAST_TRUCK=0,
    NORMAL_TRUCK,
    OFF_ROAD_TRUCK,
};

public enum GAME_MODE
{
    LANDSCAPE=0,
    PORTRAIT,
    CAREER_MODE,
    PRACTICE_MODE,
};

public enum VEHICLE_TYPE
{
    TRUCK = 0,
    MARSHAL_VAN,
    AIRPORT_BUS,
    AIR_PLANE,
    BUS_FOR_MALE,
    BUS_FOR_FEMALE,
    PLOW_TRUCK,
    ROADROLLER,
    DUMP_TRUCK,
    WATER_TANKER,
};

public class GameManager : Singleton<GameManager>
{
    public GAME_STATUS gameStatus;

    public TRUCK_TYPE truckType;

    public GAME_MODE gameMode;

    public VEHICLE_TYPE vehicleType;

    public GameObject playerGameObject;

    public GameObject prisonerBusGameObject;

    public GameObject airportBusGameObject;

    public GameObject airPlaneGameObject;

    public GameObject levelManagerObj;

    public GameObject miniMapGameObject;

    public GameObject gameMap;

    public GameObject rccCanvas;

    public GameObject[] prisonerPoliceGameObject;

    public GameObject progressBarObject;

    public bool IsFirstTime;
    public bool canTapOnly = true;
    public bool timeStatus, rewardedVideoStatus;
    public bool fuelEmpty;

    public float gameTimer;

    public int currentGameLevel;

    public int rateUsCounter;

    public bool levelSixAnimationCanPlay;

    public override void Awake()
    {
        base.Awake();
    }

    void OnStart()
    {
        rateUsCounter = 0;
    }

    void Update()
    {
   
    }

    /// <summary>
    /// Deactivates the child named All Audio Sources under the player's RCCCarControllerV2. The
    /// player must carry that component; if the child is absent, nothing changes.
    /// </summary>
    public void DisableRCCSound(GameObject player)
    {
		if (player.gameObject != null) {
			if (player.GetComponent<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources") != null) {
				player.GetComponent<RCCCarControllerV2> ().transform.FindChild ("All Audio Sources").gameObject.SetActive (false);
			}
		}
    }

    /// <summary>
    /// Mirror of DisableRCCSound that reactivates the same child, under the same precondition.
    /// </summary>
    public void EnableRCCSound(GameObject player)
    {
        if (player.gameObject != null)
        {
            if (player.GetComponent<RCCCarControllerV2>().transform.FindChild("All Audio Sources") != null)
            {
                player.GetComponent<RCCCarControllerV2>().transform.FindChild("All Audio Sources").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the canvas by scaling it to zero rather than deactivating it, so its objects stay
    /// active. ShowRCCCanvas restores it by scaling back to one.
    /// </summary>
    public void HideRCCCanvas()
    {
        rccCanvas.transform.localScale = new  Vector3 (0.0f , 0.0f , 0.0f );
    }

    public void ShowRCCCanvas()
    {
        rccCanvas.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);  
    }

    /// <summary>
    /// Scales gameMap, not miniMapGameObject, to zero. ShowMiniMap scales gameMap back to one.
    /// </summary>
    public void HideMiniMap()
    {
        gameMap.transform.localScale = new Vector3 (0.0f,0.0f , 0.0f);
    }

    public void ShowMiniMap()
    {
        gameMap.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
}
