using UnityEngine;

public class PlayerAssigning : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager.Instance.prisonerBusGameObject = GameObject.Find ("PrisonerBus");
		GameManager.Instance.airPlaneGameObject = GameObject.Find ("AirPlanePlayer");
        GameManager.Instance.airportBusGameObject = GameObject.Find("AirPortBus");

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
