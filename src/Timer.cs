using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text timeText;
	float lapsTime;
	// Use this for initialization
	void Start ( ) {
		Singleton<GameManager> .Instance.timeStatus = true;

	}

	// Update is called once per frame
	void Update () {
		timeText.text = string .Empty + (int)Singleton<GameManager> .Instance.gameTimer;
	}
}
