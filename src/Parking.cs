/*
 * Detects when the player's car rests inside a parking bay and publishes it through the static
 * isParked flag, which IsCarParked returns. OnTriggerStay binds the bay's two marker cubes and the
 * car's two wheel colliders and enables Update. Update then tests box-bounds overlap each frame.
 * When both markers touch a wheel, a coroutine checks that the overlap still holds one second
 * later. The airplane player is instead marked parked two seconds after staying in the trigger on
 * level 6.
 */
using UnityEngine;
using System;
using System.Collections;
using DarkArtsStudios;

public class Parking : MonoBehaviour {
	GameObject parkingCollider1;
	GameObject parkingCollider2;

	GameObject carCollider1;  // front wheel
	GameObject carCollider2;  // rear wheel

	#region properties
	/// <summary>
	/// Parkings the status.
	/// This status is only for one parking in current level.
	/// </summary>
	public static bool isParked = false;
	#endregion

	/// <summary>
	/// These are recomputed every Update from bounds overlap. Front means FL_Cube touches either
	/// wheel, and rear means BR_Cube does. Both must hold before parking is confirmed.
	/// </summary>
	bool isIntersectingFront;
	bool isIntersectingRear;

	/// <summary>
	/// On trigger stay status
	/// </summary>
	[System.NonSerialized]
	public static bool playerOnTriggerStayStatus;

	bool isKeepingIntersectinC1;
	bool isKeepingIntersectinC2;
	/// <summary>
	/// Stays false until OnTriggerStay has found the colliders. Update returns early before then
	/// because the four collider fields are still unassigned.
	/// </summary>
	bool isReadyUpdate;

	bool enableProgressBar;
    public GameObject progressBarBG;
    public GameObject progressBar;

    void Awake( ) {
		Debug.Log ("Enter in Parking Script......");
		// isParked is static, so it outlives scene loads. Clearing it here when a Parking instance
		// wakes stops a previous level's result from carrying over.
		isParked = false;
    }

	// Use this for initialization
	void Start () {
		enableProgressBar = false;
        MyStart();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isReadyUpdate)
			return;

		// Each marker accepts either wheel, so the test passes whichever end of the car enters the
		// bay first.
		if (parkingCollider1.GetComponent<BoxCollider> ().bounds.Intersects (carCollider1.GetComponent<BoxCollider> ().bounds) 
			|| parkingCollider1.GetComponent<BoxCollider> ().bounds.Intersects (carCollider2.GetComponent<BoxCollider> ().bounds)) {
			isIntersectingFront = true;
		} else {
			isIntersectingFront = false;

		}

		if (parkingCollider2.GetComponent<BoxCollider> ().bounds.Intersects (carCollider1.GetComponent<BoxCollider> ().bounds) 
			|| parkingCollider2.GetComponent<BoxCollider> ().bounds.Intersects (carCollider2.GetComponent<BoxCollider> ().bounds)) {
			isIntersectingRear = true;

		} else {
			isIntersectingRear = false;
		}

		if (isIntersectingFront && isIntersectingRear) {
			// Starts a coroutine on every frame both overlaps hold, so several confirmations can
			// be pending at once. Each one reads the flags after its own one-second wait.
			StartCoroutine (IsKeepingIntersectinC1 ());
		}
	}
    
	IEnumerator IsKeepingIntersectinC1()
	{
		if (!isKeepingIntersectinC1) {
            
			// WaitForSeconds runs on scaled time, so this confirmation stalls while Time.timeScale
			// is 0.
			yield return new WaitForSeconds (1f);
            if (isIntersectingFront && isIntersectingRear) {
                isParked = true;
                Debug.Log("Parked!!!!!! ");
            }
               
				
		}
	}
    
	public static bool IsCarParked()
	{
		return isParked;
	}

	public void MyStart()
	{
	}

	public void OnTriggerStay(Collider other)
	{
        

		// A Player-tagged object named AirPlanePlayer is excluded here and falls through to the
		// else branch.
		if (other.gameObject.CompareTag ("Player") && other.gameObject.name!="AirPlanePlayer") {
			parkingCollider1 = GameObject.Find ("FL_Cube");
			parkingCollider2 = GameObject.Find ("BR_Cube");

			// FindChild's result is dereferenced directly, so the player's vehicle must have both
			// wheel children with exactly these names. These lookups repeat on every physics step
			// while the car stays in the trigger.
			carCollider1 = other.gameObject.transform.FindChild ("WheelFL_Collider").gameObject;
			carCollider2 = other.gameObject.transform.FindChild ("WheelBR_Collider").gameObject;

			print ("Name of Collider on Parking " + parkingCollider1.name);
			print ("Name of Collider on Parking " + parkingCollider2.name);

			print ("Name of Collider on Vehicle " + carCollider1.name);
			print ("Name of Collider on Vehicle " + carCollider2.name);
			isReadyUpdate = true;

			playerOnTriggerStayStatus = true;
		} else {

            if(other.gameObject.name == "AirPlanePlayer" && GameManager.Instance.currentGameLevel == 6)
            {
                // OnTriggerStay fires every physics step, so a new PlaneParkingWait starts each
                // step. The first one to finish its two seconds sets isParked.
                StartCoroutine(PlaneParkingWait());
            }
    
        }
     
	}

	IEnumerator PlaneParkingWait()
	{
		yield return new WaitForSeconds (2);
		isParked = true;
		playerOnTriggerStayStatus = true;
	}
    //progressbar for driving level
    IEnumerator ProgressBarMethod()
	{

		yield return new WaitForSeconds (0.1f);
		if (progressBar.transform.localScale.x <= 1) {
			progressBar.transform.localScale = new Vector3 (0.1f, 1, 1);
		} else {
			isParked = true;
			yield return new WaitForSeconds(1f);
			progressBar.transform.localScale = new Vector3 (0, 1, 1);

			progressBarBG.SetActive (false);
			StopCoroutine (ProgressBarMethod ());

		}
	}

}
