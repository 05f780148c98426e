/*
 * Plays the level 5 ending when the Player-tagged vehicle enters this trigger. The player, HUD and
 * map are hidden, and a dedicated camera moves to a preset pose to watch the plane animation.
 * After 6 seconds the HUD returns and LevelManager is told the level is won.
 */
using UnityEngine;
using System.Collections;

public class LevelFiveSix : MonoBehaviour
{
    public GameObject airPlaneAnimation;

    public GameObject animationCamera , mainCamera;

    public GameObject animationCameraPositionLevel5;

    // Use this for initialization
    void Start()
    {
        // The plane stays hidden until the trigger fires.
        airPlaneAnimation.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            if (Singleton<GameManager>.Instance.currentGameLevel == 5)
            {
                Singleton<GameManager>.Instance.HideMiniMap();
                animationCamera.SetActive(true);
                mainCamera.SetActive(false);
                CameraPosition();
                airPlaneAnimation.SetActive(true);
                other.gameObject.SetActive(false);
                Singleton<GameManager>.Instance.HideRCCCanvas();
                // GameObject.Find only finds active objects, so Level5_1, Level5_1_1 and
                // mapIndication must be active at this point for these lines to reach them.
                GameObject.Find("Level5_1").transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
                GameObject.Find("Level5_1_1").transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
                GameObject.Find("mapIndication").GetComponent<bl_MiniMapItem>().DestroyItem(true);
                airPlaneAnimation.GetComponent<Animator>().SetBool("planeCanFly", true);
                animationCamera.GetComponent<Camera>().farClipPlane = 500.0f;
                StartCoroutine(GameWin(6.0f));
            }
        }
    }

    /// <summary>
    /// Copies the local pose, so it matches the anchor only when animationCamera and the anchor
    /// share the same parent frame.
    /// </summary>
    void CameraPosition()
    {
        animationCamera.transform.localPosition = animationCameraPositionLevel5.transform.localPosition;
        animationCamera.transform.localRotation = animationCameraPositionLevel5.transform.localRotation;
    }

    IEnumerator GameWin(float wait)
    {
        yield return new WaitForSeconds(wait);
        Singleton<GameManager>.Instance.ShowRCCCanvas();
        Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
    }
}
