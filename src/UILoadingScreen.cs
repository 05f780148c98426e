/*
 * Plays a timed loading screen. Every time the panel is enabled, it empties the bar, sets time to
 * normal speed and starts two coroutines. One coroutine fills the bar in 200 steps. The other
 * loads scene 0 after six seconds and marks the game as LEVEL_PLAY.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;
using UnityEngine.UI;
using System.Collections.Generic;
using GameAnalyticsSDK;
using DG.Tweening;

public class UILoadingScreen : UIElement {



	

	[HeaderAttribute("Loading Bar")]
	public GameObject loadingBarObject;

	public Sprite[] loadingText;
	
	void Awake()
	{
		
		
	}
	
	void Start()
	{
		Time.timeScale = 1;
	}
	
	void OnEnable(){
		
		loadingBarObject.transform.localScale = new Vector2(0, 1);
		// WaitForSeconds counts scaled time, so a timeScale of 0 left over from a pause would
		// stall both coroutines.
		Time.timeScale = 1;
		StartCoroutine(WaitForLoadingScreen());
		StartCoroutine(LoadingBar(1));


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#region LoadingCoroutines
	private IEnumerator WaitForLoadingScreen()
	{
		yield return new WaitForSeconds(6f);
		ConsoliAds.Instance.HideBanner();
		Application.LoadLevel(0);
		ConsoliAds.Instance.HideBanner();
		Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
		
		StopCoroutine(WaitForLoadingScreen());
		StopCoroutine(LoadingBar(1));
	}
	#endregion

	#region LoadingCoroutines
	private IEnumerator LoadingBar(int i)
	{
		yield return new WaitForSeconds(0.01f);
		// Each step widens the bar by 1/200; i = 100 gives half width. Each wait lasts at least
		// one frame, so the bar may still be filling when the scene load fires.
		loadingBarObject.transform.localScale = new Vector2(i/200f, 1);
		
		i++;
		if(i <= 200)
		{
			// Each step starts a fresh coroutine for the next value instead of looping.
			StartCoroutine(LoadingBar(i));
		}
		
	}
	#endregion

	#region LoadingCoroutines
	private IEnumerator LoadingText(){
		yield return new WaitForSeconds (1f);
		for (int i = 0; i < 4; i++) {
		
		}
	}
	#endregion

	
}
