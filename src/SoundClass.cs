using UnityEngine;

public class SoundClass : MonoBehaviour {
	public SoundName name;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
