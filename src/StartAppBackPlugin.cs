using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// The back key quits only when onBackPressed returns false, meaning no ad handled the
			// press.
			if (!StartApp.StartAppWrapper.onBackPressed (gameObject.name)) {
				exit();	
			}
		}
	}

	void exit() {
		Application.Quit ();
	}
}
