/*
 * Counts road patches this trigger touches and advances the progress slider. The object's name
 * chooses the mode. ColliderDetectWaterPatch only reveals patches. CraneToSmoothRoad first needs
 * the ConreteOnRoad pickup, then paints patches with roadMaterial and shrinks playerConcrete.
 * FinalCarpetedRoadPatch paints patches with carpetedMaterial. At 96 patches each mode enables
 * child 0 of the current level root and shows the back-parking alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoadPatches : MonoBehaviour {

	int patchCounter;
	public Slider roadProgress;
	public Material roadMaterial;
	public Material carpetedMaterial;
	public GameObject playerConcrete;
	public GameObject waterPatchGameObject;
	GameObject[] roadPatchedArray;
	bool roadPatchEnable;
	float concreteXValue;
	float concreteZValue;
	GameObject progressBarLabel;

	// Use this for initialization
	void Start () {
		// Shrink per patch: over 96 patches this removes about 2.0 from x and y (96 × 0.0208) and
		// about 5.0 from z (96 × 0.0521).
		concreteXValue = .0208f;
		concreteZValue = .0521f;
		if (GameObject.Find ("WaterPatches")!=null) {
			
			waterPatchGameObject = GameObject.Find ("WaterPatches");

		}
		roadProgress = GameObject.Find ("LevelProgressSlider").GetComponent<Slider> ();

		
		progressBarLabel = GameObject.Find ("ProgressBarLabel");
		// Levels 2 and 3 hide the slider and its label by scaling them to zero.
		if (Singleton<GameManager> .Instance.currentGameLevel == 2 || Singleton<GameManager> .Instance.currentGameLevel == 3) {
			roadProgress.gameObject.transform.localScale = new Vector3 (0, 0, 0);
			progressBarLabel.transform.localScale = new Vector3 (0, 0, 0);

		}
		patchCounter = 0;
		if (Singleton<GameManager> .Instance.currentGameLevel == 1) {
			// The maximum of 96 matches the patch count that ends the task.
			roadProgress.maxValue = 96;
			roadProgress.value = 0;
		}

		if (Singleton<GameManager> .Instance.currentGameLevel >= 4 ) {
			roadProgress.maxValue = 96;
			roadProgress.value = 0;
		}

		if (Singleton<GameManager> .Instance.currentGameLevel == 6) {
			
			// On level 6, every WateredRoad patch starts with roadMaterial and a visible renderer.
			roadPatchedArray = GameObject.FindGameObjectsWithTag ("WateredRoad");
			foreach (GameObject childPatchedRoadMesh in roadPatchedArray) {
				childPatchedRoadMesh.GetComponent<Renderer> ().material = roadMaterial;
				childPatchedRoadMesh.gameObject.GetComponent<MeshRenderer>().enabled = true;
			}
		}

		roadPatchEnable = false;
	}

	void Update ( )
	{


	}

	void OnTriggerEnter (Collider other )
	{

		if (this.gameObject.name == "ColliderDetectWaterPatch" ) {
			
			if (other.gameObject.CompareTag ("WateredRoad")) {
				
				EnableMeshRender (other);
				DisableMapIndication ();

				// The check is for exactly 96; since each counted patch loses its collider, no
				// patch counts twice.
				if (patchCounter == 96) {

					EnableNextPoint ();
					BackParkingAlert ();
					print ("Game Win Sand--------------------------------------------");

				}
			}
		}

		if (this.gameObject.name == "CraneToSmoothRoad" ) {

			// Picking up ConreteOnRoad arms painting for this trigger and shows the concrete load
			// on the player.
			if (other.gameObject.name == "ConreteOnRoad" ) {
			
				roadPatchEnable = true;
				

				other.gameObject.SetActive (false);

				playerConcrete.SetActive (true);
				 
			}

			if (roadPatchEnable) {
				if (other.gameObject.CompareTag ("WateredRoad")) {

					EnableMeshRender (other);
					DisableMapIndication ();
				
					other.GetComponent<Renderer> ().material = roadMaterial;

					playerConcrete.transform.localScale = new Vector3 (playerConcrete.transform.localScale.x - concreteXValue, 
					                                                  playerConcrete.transform.localScale.y - concreteXValue,
					                                                  playerConcrete.transform.localScale.z - concreteZValue);
				
					if (patchCounter == 96) {
						EnableNextPoint ();
						BackParkingAlert ();
						print ("Game Win White Steam---------------------------------");

					}
				}
			}

		}

		if (this.gameObject.name == "FinalCarpetedRoadPatch" ) {
			if (other.gameObject.CompareTag ("WateredRoad")) {
				EnableMeshRender (other);
				DisableMapIndication ();
				other.GetComponent<Renderer> ().material = carpetedMaterial;
				if (patchCounter == 96) {
					EnableNextPoint ();
					BackParkingAlert ();
					print ("Carpeted Road Materials---------------------------------");

				}
			}

		}
		

	}

	void DisableMapIndication ( )
	{
		// The first patch counted removes the map indicator.
		if (patchCounter == 1) {
		
			GameObject.Find ("mapIndication").GetComponent<bl_MiniMapItem> ().DestroyItem (true);
		}
	}

	void EnableNextPoint ( )
	{
		waterPatchGameObject.transform.FindChild ("mapIndication").GetComponent<bl_MiniMapItem> ().DestroyItem (true);
		Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager>().levelsArray[Singleton<GameManager>.Instance.currentGameLevel - 1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);

	}

	void EnableMeshRender (Collider localObj )
	{
		// Disabling the patch's collider stops it from triggering again, which keeps patchCounter
		// and the slider in step.
		localObj.gameObject.GetComponent<BoxCollider> ().enabled = false;
		localObj.gameObject.GetComponent<MeshRenderer> ().enabled = true;
		patchCounter ++;
		roadProgress.value ++;
	}

	void BackParkingAlert ()
	{
		Singleton<UIManager> .Instance.HideAllUIElement ();
		Singleton<UIManager>.Instance.ShowUIElement (UIElementName.backParkAlertDialog);
	}

}
