using UnityEngine;

/*to handle 3d object animation

	To use this script you must attached it to your object.
	To set up the paths create empty GameObject for each path point and drag and drop to `this` for each path in Inspector;

*/
public class TranslateiTween : MonoBehaviour
{

    public Vector3[] path;
	public float speed = 1f;
    public float time = 2f;

	public enum LoopType
	{
        none,loop,pingPong
	}
	public LoopType loopType;

	public enum EaseType
	{
		easeInQuad ,
		easeOutQuad ,
		easeInOutQuad ,
		easeInCubic ,
		easeOutCubic ,
		easeInOutCubic ,
		easeInQuart ,
		easeOutQuart ,
		easeInOutQuart ,
		easeInQuint ,
		easeOutQuint ,
		easeInOutQuint ,
		easeInSine ,
		easeOutSine ,
		easeInOutSine ,
		easeInExpo ,
		easeOutExpo ,
		easeInOutExpo ,
		easeInCirc ,
		easeOutCirc ,
		easeInOutCirc ,
		linear,
		spring,
		easeInBounce ,
		easeOutBounce ,
		easeInOutBounce ,
		easeInBack ,
		easeOutBack ,
		easeInOutBack ,
		easeInElastic ,
		easeOutElastic ,
		easeInOutElastic,
		punch
	}
	public EaseType easeType= EaseType.linear;

	// Use this for initialization
	void Start ()
	{
        iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "speed", speed, "time", time, "looptype", loopType.ToString(), "easetype" ,easeType.ToString()));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
