using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// init runs before showSplash so the SDK is ready before the splash is requested.
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.showSplash ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
