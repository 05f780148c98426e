/*
 * Starts an endless linear back-and-forth slide of this object along one local axis with iTween
 * when the scene starts, at the set speed and by the matching value.
 */
using UnityEngine;


public class ArrowAnimation : MonoBehaviour
{

    public bool x,y,z;

    public float valueX, valueY, valueZ;

    public int speed = 5;

	// Use this for initialization
	void Start () 
    {
        // The flags are checked in the order y, x, z. Only the first one ticked is animated, and
        // with none ticked the object stays still.
        if (y)
        {
            iTween.MoveAdd(gameObject, iTween.Hash("y", valueY, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true, "looptype", iTween.LoopType.pingPong));
        } 
        else if (x)
        {
            iTween.MoveAdd(gameObject, iTween.Hash("x", valueX, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true, "looptype", iTween.LoopType.pingPong));
        }
        else if (z)
        {
            iTween.MoveAdd(gameObject, iTween.Hash("z", valueZ, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true, "looptype", iTween.LoopType.pingPong));
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
