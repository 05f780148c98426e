// Stand-in for the car-controller asset: the host drives a vehicle only while its controller is
// enabled; CameraFollow only holds what the camera follows.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { }

public class CameraFollow : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;
}
