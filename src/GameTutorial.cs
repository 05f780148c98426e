/*
 * Runs the level 1 controls tutorial. Label images are shown one at a time; tapping the button
 * whose name plus Label matches the current label hides that label, advances a counter shared by
 * all instances and shows the next label. Game time runs at half speed while a label waits and
 * returns to normal once the counter reaches 5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GameTutorial : MonoBehaviour
{

    public GameObject[] buttonsControl;

    public Image[] buttonsLabel;

    /// <summary>
    /// Static, so every button's instance reads and advances the same position in buttonsLabel.
    /// </summary>
    public static int labelCounter;

    // Use this for initialization
    void Start()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY && Singleton<GameManager>.Instance.currentGameLevel == 1)
        {
            labelCounter = 0;
            Time.timeScale = 0.5f;
            buttonsLabel[labelCounter].gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
	
    }

    /// <summary>
    /// Called from this button's EventTrigger. Outside level 1 play it does nothing.
    /// </summary>
    public void TutorialMethod()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY && Singleton<GameManager>.Instance.currentGameLevel == 1)
        {
            StartCoroutine(ControlsTutorials());
        }
    }

    IEnumerator ControlsTutorials()
    {


        // For labels other than the pause and level-info ones, this restores normal time and waits
        // 2 seconds before checking the tap.
        if (buttonsLabel[labelCounter].gameObject.name != "PauseBtnLabel" && buttonsLabel[labelCounter].gameObject.name != "LevelInfoBtnLabel")
        {
            Time.timeScale = 1.0f;
            yield return new WaitForSeconds(2);
        }

        if (buttonsLabel[labelCounter].gameObject.name == gameObject.name + "Label")
        {
            ChangeButtonStateMethod(buttonsLabel[labelCounter], false);
            // The pause, camera and level-info buttons hide their label but do not advance the
            // sequence or show a next label.
            if (gameObject.name != "PauseBtn" && gameObject.name != "CameraBtn" && gameObject.name != "LevelInfoBtn")
            {
                labelCounter++;
            }
            if (labelCounter < 5 && gameObject.name != "PauseBtn" && gameObject.name != "CameraBtn" && gameObject.name != "LevelInfoBtn")
            {
                ChangeButtonStateMethod(buttonsLabel[labelCounter], true);
            }
            // Disables this button's EventTrigger after a matching tap, so later taps on it no
            // longer call TutorialMethod.
            gameObject.GetComponent<EventTrigger>().enabled = false;
            if(labelCounter == 5 ){
                Time.timeScale = 1.0f;
            }
            print("Successfull ------------- " + labelCounter);
        }
    }

    void ChangeButtonStateMethod(Image localImage, bool buttonState)
    {
        localImage.gameObject.SetActive(buttonState);
    }
}
