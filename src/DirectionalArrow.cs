/*
 * Each frame, turns this object to face the active object named ParkingIndication and logs that
 * object's parent and own names. While no such object exists, the arrow keeps its last facing.
 */
using UnityEngine;

public class DirectionalArrow : MonoBehaviour {

    public GameObject[] directionalArrow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (GameObject.Find("ParkingIndication") != null)
        {
            
            print(" GameObject.Find(ParkingIndication) = " + GameObject.Find("ParkingIndication").transform.parent.name);
            print(" GameObject.Find(ParkingIndication) = " + GameObject.Find("ParkingIndication").transform.gameObject.name);
            gameObject.transform.LookAt(GameObject.Find("ParkingIndication").transform);
        }
	}
}
