/*
 * Tilts a barrier by -45 degrees about z over ten seconds when a Player-tagged collider enters
 * this trigger, and snaps it back to a fixed local rotation when that collider leaves.
 */
using UnityEngine;

public class DetectBareerCollision : MonoBehaviour {

    public GameObject bareerGameObject; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            iTween.RotateAdd(bareerGameObject, iTween.Hash("z", -45, "easeType", "linearTween", "time", 10, "loopType", "none", "delay", 0));

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            bareerGameObject.transform.localRotation = Quaternion.Euler(354.29f, 90.23004f, 0);
        }
    }
}
