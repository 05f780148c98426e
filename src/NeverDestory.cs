using UnityEngine;

public class NeverDestory : Singleton<NeverDestory> {
	// Use this for initialization
	void Awake () {
		base.Awake ();
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
