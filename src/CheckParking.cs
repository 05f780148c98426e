/*
 * Plays the parking sequence when the player's truck enters this trigger. The drivable truck is
 * hidden and an unloading truck model plays its clip, while a timed coroutine toggles physics on
 * two children of the trash object. Separately, a dump-truck animation runs on a fixed timer from
 * scene start.
 */
using UnityEngine;
using System.Collections;

public class CheckParking : MonoBehaviour {
    public GameObject unloadTruck,loadTruck, playerTruck, tash, dumbTruck; 
	// Use this for initialization
	void Start () {
	    StartCoroutine(dumbTruckAnimation());
	}
	
	// Update is called once per frame
	void Update () 
    { 
	}

    void OnTriggerEnter( Collider other )
    {
        // Matches by object name rather than by reference, so any collider whose object shares the
        // player truck's name also starts the sequence.
        if (other.gameObject.name == playerTruck.gameObject.name)
        {
            playerTruck.SetActive(false);
            unloadTruck.SetActive(true);
            unloadTruck.GetComponent<Animation>()["Take 001"].speed = 0.1f;
            // The unloading model is shown for 11 seconds and then deactivated.
            StartCoroutine(playAnimation(11));
            StartCoroutine(waiting());
        }
    }

    IEnumerator playAnimation(int wait)
    { 
		unloadTruck.GetComponent<Animation> ().Play ("Take 001");
        yield return new WaitForSeconds(wait);
        unloadTruck.SetActive(false);
    }

    /// <summary>
    /// After 5 seconds this freezes the dump truck's physics and sets the Animator flag on its
    /// grandchild. After 10 more seconds it gives physics back and turns off the root Animator.
    /// </summary>
    IEnumerator dumbTruckAnimation() {
        yield return new WaitForSeconds(5);
        dumbTruck.GetComponent<Rigidbody>().isKinematic = true;
        dumbTruck.transform.GetChild(0).transform.GetChild(1).GetComponent<Animator>().SetBool("dumbTruckFlag", true);
        yield return new WaitForSeconds(10);
        dumbTruck.GetComponent<Rigidbody>().isKinematic = false;
        dumbTruck.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Timeline from the trigger: at 2 s both trash children become kinematic, at 6 s physics moves
    /// them again, and at 8 s they are frozen once more.
    /// </summary>
    IEnumerator waiting()
    {
        yield return new WaitForSeconds(2);
        tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(4);
        tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = false;
		tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(2);
        tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        StopCoroutine(waiting());
    }
}
