using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Playeres show current health.
	/// </summary>
	/// <param name="ch">Ch.Player current Health</param>
	/// <param name="mh">Mh.player maximum health</param>
	public void showCurrentHealth(float ch,float mh)
	{
		ch =ch/ mh;
		GetComponent<Image> ().fillAmount = ch;
	}
}
