/*
 * Sets up the gameplay scene for the level number saved in PlayerPrefs under "levelno", which the
 * menu writes as 1 to 10. Start deactivates every level object except the chosen one. loadLevel
 * then sets an enemy limit and either places the on-foot character at a spawn point or switches to
 * the player car, its camera and UI panel. GamePlaymanager._instance and GamePlayUI._instance must
 * already be set when Start runs.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour {

	public static LevelsManager _instance;
	public GameObject[] levels;
	public GameObject[] characterSpawnPoint;
	public GameObject[] horseSpawnPoint;
	public int enemyLimit;
	public int companionLimit;
	public int enemyDeathCounter;
	public int companionDeathCounter;

	bl_MiniMapItem[] mmi;

	// Use this for initialization
	void Start () {
		// This is assigned in Start rather than Awake, so other scripts cannot read it from their
		// own Awake.
		_instance = this;
		for(int i=0;i<levels.Length;i++)
		{
			// Stored levels are 1-based and the array is 0-based, so levelno 3 keeps levels[2]
			// active. If levelno is missing, GetInt returns 0, the comparison is against -1 and
			// every level is deactivated.
			if((PlayerPrefs.GetInt("levelno")-1)!=i)
			{
				levels[i].SetActive(false);
			}
		}
		loadLevel ();
	}

	void loadLevel()
	{
		// Levels 1, 2, 5, 7 and 9 are on foot and use spawn points 0 to 4 in that order; levels 3,
		// 4, 6, 8 and 10 switch to the car. Any other value matches no case, so enemyLimit keeps
		// its inspector value and no minimap items are enabled.
		switch(PlayerPrefs.GetInt("levelno"))
		{
		case 1:
			// Enemy limits for levels 1 to 10 are 1, 2, 1, 2, 3, 2, 4, 2, 4, 2.
			enemyLimit=1;
			// Only the position changes; the character stays active and the on-foot camera and UI
			// keep their scene state.
			GamePlaymanager._instance.character.transform.position=characterSpawnPoint[0].transform.position;
			// GetComponentsInChildren without includeInactive skips items under inactive children,
			// and only the chosen level's items are enabled.
			mmi=levels[0].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
		break;
		case 2:
			enemyLimit=2;
			GamePlaymanager._instance.character.transform.position=characterSpawnPoint[1].transform.position;
			mmi=levels[1].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
		break;
		case 3:
			enemyLimit=1;
			// Vehicle setup hides the character and turns off the third-person and lock-on camera
			// components. It then swaps the character panel for the car panel, shows the car,
			// enables the vehicle camera and points the minimap at the car. PlayerCarActivities
			// reverses these steps at a teleporter.
			GamePlaymanager._instance.character.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=false;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=false;
			GamePlayUI._instance.playerCharacterPanel.SetActive(false);
			GamePlaymanager._instance.playercar.SetActive(true);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=true;
			GamePlayUI._instance.playercarPanel.SetActive(true);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.playercar;
			mmi=levels[2].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
		break;
		case 4:
			enemyLimit=2;
			GamePlaymanager._instance.character.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=false;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=false;
			GamePlayUI._instance.playerCharacterPanel.SetActive(false);
			GamePlaymanager._instance.playercar.SetActive(true);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=true;
			GamePlayUI._instance.playercarPanel.SetActive(true);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.playercar;
			mmi=levels[3].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 5:
			enemyLimit=3;
			GamePlaymanager._instance.character.transform.position=characterSpawnPoint[2].transform.position;
			mmi=levels[4].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 6:
			enemyLimit=2;
			GamePlaymanager._instance.character.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=false;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=false;
			GamePlayUI._instance.playerCharacterPanel.SetActive(false);
			GamePlaymanager._instance.playercar.SetActive(true);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=true;
			GamePlayUI._instance.playercarPanel.SetActive(true);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.playercar;
			mmi=levels[5].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 7:
			enemyLimit=4;
			GamePlaymanager._instance.character.transform.position=characterSpawnPoint[3].transform.position;
			mmi=levels[6].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 8:
			enemyLimit=2;
			GamePlaymanager._instance.character.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=false;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=false;
			GamePlayUI._instance.playerCharacterPanel.SetActive(false);
			GamePlaymanager._instance.playercar.SetActive(true);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=true;
			GamePlayUI._instance.playercarPanel.SetActive(true);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.playercar;
			mmi=levels[7].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 9:
			enemyLimit=4;
			GamePlaymanager._instance.character.transform.position=characterSpawnPoint[4].transform.position;
			mmi=levels[8].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		case 10:
			enemyLimit=2;
			GamePlaymanager._instance.character.SetActive(false);
			GamePlaymanager._instance.camera.GetComponent<v3rdPersonCamera>().enabled=false;
			GamePlaymanager._instance.camera.GetComponent<vLockOnTargetControl>().enabled=false;
			GamePlayUI._instance.playerCharacterPanel.SetActive(false);
			GamePlaymanager._instance.playercar.SetActive(true);
			GamePlaymanager._instance.camera.GetComponent<EVP.VehicleCameraController>().enabled=true;
			GamePlayUI._instance.playercarPanel.SetActive(true);
			GamePlaymanager._instance.minimapTarget.GetComponent<bl_MiniMap>().m_Target=GamePlaymanager._instance.playercar;
			mmi=levels[9].transform.GetComponentsInChildren<bl_MiniMapItem>();
			foreach(bl_MiniMapItem iMiniMapItem in mmi)
			{
				iMiniMapItem.enabled=true;
			}
			break;
		}
	}
}
