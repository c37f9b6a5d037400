using UnityEngine;

public class GG : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// 调用外部方法 插屏广告
	/// </summary>
	public void gg(){
		CallAndroidUtil.GetInstance.CallAndroid("chaping");
		Debug.Log ("11");
	}
}
