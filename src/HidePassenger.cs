/*
 * Lets a bus trigger take in prisoners on contact: a Prisoner-tagged collider that enters is
 * untagged and deactivated. Which bus accepts prisoners depends on the current level. On levels
 * other than 1, 2 and 6 the trigger has no effect.
 */
using UnityEngine;

public class HidePassenger : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and reset to zero in each Start. On level 6 the airport bus takes
    /// prisoners only while this is below 2, and the prisoner bus only while it is below 3.
    /// </summary>
    public static int prisonerDetectCounter;

    // Use this for initialization
    void Start()
    {
        prisonerDetectCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (Singleton<GameManager>.Instance.currentGameLevel == 1)
        {
            if (gameObject.name == "PrisonerBus")
            {
                if (other.gameObject.CompareTag("Prisoner"))
                {
                    // Clearing the tag before deactivating means a Prisoner tag check no longer
                    // matches this object, even if it is later reactivated.
                    other.gameObject.tag = "Untagged";
                    other.gameObject.SetActive(false);
                }
            }
        }
        else if (Singleton<GameManager>.Instance.currentGameLevel == 2)
        {
            if (gameObject.name == "AirPortBus")
            {
                if (other.gameObject.CompareTag("Prisoner"))
                {
                    other.gameObject.tag = "Untagged";
                    other.gameObject.SetActive(false);
                }
            }
        }
        else if (Singleton<GameManager>.Instance.currentGameLevel == 6)
        {
            if (other.gameObject.CompareTag("Prisoner"))
            {
                if (gameObject.name == "AirPortBus" && prisonerDetectCounter < 2)
                {
                    other.gameObject.tag = "Untagged";
                    other.gameObject.SetActive(false);
                }
                if (gameObject.name == "PrisonerBus" && prisonerDetectCounter < 3)
                {
                    other.gameObject.tag = "Untagged";
                    other.gameObject.SetActive(false);
                }
            }
        }
    }
}
