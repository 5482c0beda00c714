/*
 * Turns off portrait autorotation on Awake, fades the splash object to full opacity over three
 * seconds with iTween, then loads the mainmenu scene when the fade completes.
 */
using UnityEngine;

public class CompanySplash : MonoBehaviour {
	public Transform trSplashiPad;

	void Awake () {
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}
	
	// Use this for initialization
	void Start () {
		iTween.FadeTo(trSplashiPad.gameObject, 
		              iTween.Hash("alpha", 1, 
		            "time", 3f, 
		            "easetype", iTween.EaseType.linear,
		              "oncomplete", "done",
		              "oncompletetarget", gameObject));
	}
	void done(){
		Application.LoadLevel("mainmenu");
	}
}
