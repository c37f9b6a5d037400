using UnityEngine;

public class SWSWheelRotation : MonoBehaviour {

	//Calculate rotation speed
	private float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Wheel rotation
		gameObject.transform.Rotate(Time.deltaTime * 500, 0, 0);
	}
}
