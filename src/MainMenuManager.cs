/*
 * Drives the main menu panels and records the chosen level in PlayerPrefs for the gameplay scene.
 * Start caps "totallevels" at 10 and opens level selection directly when "levelselection" is 1,
 * clearing that flag so it happens once. It then hides one lock image per unlocked level. Level
 * buttons store their name as "levelno", Next defaults it to 1 and shows the loading object, and
 * most handlers play the button sound when a SoundManager exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	public GameObject[] items;
	public GameObject[] lockImgs;
	public GameObject garagePanel;
	public GameObject mainMenuPanel;
	public GameObject levelSelectionPanel;
	public GameObject exitPanel;
	public int vCounter;
	public int totalVehicles;
	public GameObject scrollValue;
	public GameObject loading;


	// Use this for initialization
	void Start () {
		// lockImgs must hold at least as many entries as the stored count, which this caps at 10.
		if (PlayerPrefs.GetInt ("totallevels", 0) >= 10) {
			PlayerPrefs.SetInt ("totallevels", 10);
		}
		if(PlayerPrefs.GetInt("levelselection")==1)
		{
			levelSelectionPanel.SetActive(true);
			mainMenuPanel.SetActive(false);
			PlayerPrefs.SetInt("levelselection",0);
		}
		unlockLevels ();
	}
		
	void Update()
	{
		// Escape, which is the Android back button, only opens the exit panel; the no handler
		// closes it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(!exitPanel.activeSelf)
			{
				exitPanel.SetActive(true);
			}
		}
	}

	#region Button Functions
	public void play()
	{
		levelSelectionPanel.SetActive (true);
		mainMenuPanel.SetActive (false);
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
	}

	public void moreAps()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		Application.OpenURL (UserPreferences.moreAppsLink);
	}


	public void restore()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		
		Debug.Log ("restore");
		
	}
	public void removeAds()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		
		Debug.Log ("removeAds");
		
	}
	public void rateUS()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		Application.OpenURL (UserPreferences.rateUsLink);
	}


	public void goToItems()
	{
		garagePanel.SetActive (true);
		mainMenuPanel.SetActive (false);
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
	}
	
	public void backItemSelection()
	{
		mainMenuPanel.SetActive (true);
		garagePanel.SetActive (false);
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
	}
	
	public void selectItem()
	{
		Debug.Log ("Selected vehicle number is: " + vCounter);
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		
	}
	
	private void unlockLevels()
	{
		int totallevels=PlayerPrefs.GetInt ("totallevels",0);
		// Unlocking covers a prefix: with totallevels 3, lock images 0 to 2 are hidden and the
		// rest stay visible.
		for(int i=0;i<totallevels;i++)
		{
			lockImgs[i].SetActive(false);
		}
	}
	
	public void currentLevelNo(GameObject button)
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		// The button's GameObject name must be "1" to "10"; any other name leaves levelno
		// unchanged.
		switch(button.name)
		{
		case "1":
			PlayerPrefs.SetInt("levelno",1);
			break;
		case "2":
			PlayerPrefs.SetInt("levelno",2);
			break;
		case "3":
			PlayerPrefs.SetInt("levelno",3);
			break;
		case "4":
			PlayerPrefs.SetInt("levelno",4);
			break;
		case "5":
			PlayerPrefs.SetInt("levelno",5);
			break;
		case "6":
			PlayerPrefs.SetInt("levelno",6);
			break;
		case "7":
			PlayerPrefs.SetInt("levelno",7);
			break;
		case "8":
			PlayerPrefs.SetInt("levelno",8);
			break;
		case "9":
			PlayerPrefs.SetInt("levelno",9);
			break;
		case "10":
			PlayerPrefs.SetInt("levelno",10);
			break;
		}
	}

	public void Next()
	{
		// A never-set levelno reads as 0 and becomes 1; otherwise the stored value is written back
		// unchanged.
		if(PlayerPrefs.GetInt("levelno")==0)
		{
			PlayerPrefs.SetInt("levelno",1);
		}
		else
		{
			PlayerPrefs.SetInt("levelno",PlayerPrefs.GetInt("levelno"));
		}
		levelSelectionPanel.SetActive(false);
		if(SoundManager.instance!=null)
		SoundManager.instance.playGenralButtonSound();
		loading.SetActive (true);
	}
	
	public void backLevelSelection()
	{
		mainMenuPanel.SetActive (true);
		levelSelectionPanel.SetActive (false);
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
	}
	
	public void nextItem()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		
		// The scrollbar snaps between stops at 0, 0.5 and 1: 0.2 goes to 0.5, while 0.5 or 0.7 go
		// to 1, and at 1 nothing changes.
		if (scrollValue.GetComponent<Scrollbar> ().value >= 0 && scrollValue.GetComponent<Scrollbar> ().value < 1) {
						if (scrollValue.GetComponent<Scrollbar> ().value < 0.5f) {
								scrollValue.GetComponent<Scrollbar> ().value = 0.5f;
						} else if (scrollValue.GetComponent<Scrollbar> ().value >= 0.5f) {
								scrollValue.GetComponent<Scrollbar> ().value = 1f;
						}
				}
	}
	
	public void previousItem()
	{
		if(SoundManager.instance!=null)
		SoundManager.instance.playGenralButtonSound();
		Debug.Log (scrollValue.GetComponent<Scrollbar>().value);
		// This mirrors nextItem: 0.7 goes to 0.5, while 0.5 or 0.3 go to 0, and at 0 nothing
		// changes.
		if (scrollValue.GetComponent<Scrollbar> ().value >0) {
						if (scrollValue.GetComponent<Scrollbar> ().value <= 0.5f) {
								scrollValue.GetComponent<Scrollbar> ().value = 0f;
						} else if (scrollValue.GetComponent<Scrollbar> ().value > 0.5f) {
								scrollValue.GetComponent<Scrollbar> ().value = 0.5f;
						}
				}
	}
	#endregion

	#region exitUI Button Functions
	public void yes()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		Application.Quit ();
	}
	
	public void no()
	{
		if(SoundManager.instance!=null)
			SoundManager.instance.playGenralButtonSound();
		exitPanel.SetActive (false);
	}
	#endregion
}
