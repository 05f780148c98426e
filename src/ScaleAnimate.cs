/*
 * At start, each object in o is handed to iTween.ScaleAdd for an endless linear ping-pong. It adds
 * percentageScaleX and percentageScaleY to the object's scale and back again, moving at speed.
 */
using UnityEngine;

public class ScaleAnimate : MonoBehaviour {

    public GameObject[] o;

    public float percentageScaleX = 0.1f;
    public float percentageScaleY = 0.1f;
    public float speed = 0.2f;

    // Use this for initialization
    void Start () {
      
        for (int i = 0; i < o.Length; i++)
        {
            iTween.ScaleAdd(o[i], iTween.Hash("x", percentageScaleX, "y",percentageScaleY, "looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear, "speed", speed));
       }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
