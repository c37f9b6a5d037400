/*
 * On start, initializes the StartApp wrapper, loads and shows an ad, then loads another.
 */
using UnityEngine;

public class StartAppInterstitial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}

}
