/*
 * Main-menu scene behaviour. On start it sets Time.timeScale to 1 and, if gameStatus is MAIN_MENU,
 * shows the main menu UI. Each frame, pressing Escape while in the main menu hides all UI and
 * shows the exit element.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkArtsStudios.ScreenshotCreator;
using AppAdvisory.Ads;


public class MainMenu : MonoBehaviour {

	// Use this for initialization

	void Start ()
    {
        Time.timeScale = 1;

        if (GameManager.Instance.gameStatus == GAME_STATUS.MAIN_MENU) {
			UIManager.Instance.ShowUIElement (UIElementName.mainMenu);
			print("print the main Menu to show Screen------------------------------------------");
        }




        bool removeAd = PlayerPrefsX.GetBool ("jetfighter_remove_ads");
        if (!removeAd) {
        }
    }
	
	// Update is called once per frame
	void Update () {
       
		if( Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.gameStatus == GAME_STATUS.MAIN_MENU)
		{
			UIManager.Instance.HideAllUIElement ();
			UIManager.Instance.ShowUIElement (UIElementName.exit);
		}
	}
}
