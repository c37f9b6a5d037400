/*
 * When the player car enters a trigger named "teleporter", control returns to the on-foot
 * character. The teleporter parent's first child is activated, and the character appears at the
 * car's position with its camera and UI. The car and vehicle camera are then turned off, the
 * minimap follows the character, and the camera fades in. Finally the teleporter is hidden from
 * the minimap and destroyed.
 */
using UnityEngine;

public class PlayerCarActivities : MonoBehaviour {
	public GameObject[] enableEnemies;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals("teleporter"))
		{
			other.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			GamePlaymanager._instance.character.SetActive(true);
			GamePlaymanager._instance.character.transform.position=GamePlaymanager._instance.playercar.transform.position;
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=true;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=true;
			GamePlayUI._instance.playerCharacterPanel.SetActive(true);
			GamePlaymanager._instance.playercar.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=false;
			GamePlayUI._instance.playercarPanel.SetActive(false);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.character;
			GamePlaymanager._instance.camera.GetComponent<CameraFade>().FadeIn();
			other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			Destroy(other.gameObject);
		}
	}
}
