/*
 * Pulses the alpha of this GameObject's Image down to fadeInRange and back up to fadeOutRange,
 * over and over. Update calls Fade every frame, and the isFadeOut and isFadeIn flags pick the
 * direction, starting with fading out.
 */
#region namespace
using UnityEngine;
using UnityEngine.UI;
#endregion

public class Fading : MonoBehaviour {
	public float speed=1f;
	public float fadeInRange=0.01f;
	public float fadeOutRange=1f;

	bool isFadeOut=true;

	bool isFadeIn;
	float tempAlpha;

	// Use this for initialization
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{
		 Fade();
	}

	void Fade()
	{

		if (isFadeOut) {

			tempAlpha = gameObject.GetComponent<Image>().color.a;

			// The step per frame is Lerp(fadeInRange, fadeOutRange, deltaTime*speed). With the
			// defaults and a deltaTime of 0.016, that is 0.01 + 0.99*0.016 ≈ 0.026 alpha.
			tempAlpha = tempAlpha - Mathf.Lerp (fadeInRange, fadeOutRange, Time.deltaTime * speed);

			// The turn is tested on the predicted alpha. On the turning frame the colour is left
			// unchanged, and because isFadeIn is now true, the fade-in block below runs in the
			// same call.
			if (tempAlpha <= fadeInRange) {
				isFadeOut = false;
				isFadeIn = true;
			}

			if (tempAlpha > fadeInRange) {
				gameObject.GetComponent<Image>().color -= new Color (0, 0, 0, Mathf.Lerp (fadeInRange, fadeOutRange, Time.deltaTime * speed));
			}
		}

		if (isFadeIn) {
			tempAlpha = gameObject.GetComponent<Image>().color.a;
			tempAlpha = tempAlpha + Mathf.Lerp (fadeInRange, fadeOutRange, Time.deltaTime * speed);

			if (tempAlpha >= fadeOutRange) {
				isFadeOut = true;
				isFadeIn = false;
			}
		
			if (tempAlpha < fadeOutRange) {
				gameObject.GetComponent<Image> ().color += new Color (0, 0, 0, Mathf.Lerp (fadeInRange, fadeOutRange, Time.deltaTime * speed));
			}
		}


	}

}
