/*
 * Handles the end of a level. levelFail and levelComplete show the fail or success panel held by
 * GamePlayUI._instance, make a CallAndroid call, and three seconds later nearly stop time.
 * levelComplete also advances the stored levelno in PlayerPrefs and raises totallevels to match
 * when it falls behind. Each method checks its panel's active state, so repeated calls do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlaymanager : MonoBehaviour
{
    public static GamePlaymanager _instance;
    public GameObject character;
    public GameObject playercar;
    public GameObject camera;
    public GameObject minimapTarget;
    // Use this for initialization
    void Awake()
    {
        // Set in Awake, so it is there for every other script's Start.
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void levelFail()
    {
        // Once the fail panel is showing, further calls skip this block, so the delay is scheduled
        // only once.
        if (!GamePlayUI._instance.failPanel.activeSelf) {
            Debug.Log("fail");
            GamePlayUI._instance.failPanel.SetActive(true);

            CallAndroidUtil.GetInstance.CallAndroid("chaping");
            Debug.Log("失败");
            Invoke("levelEndDelay", 3f);
        }
        
    }

    public void levelComplete()
    {
        if (!GamePlayUI._instance.successPanel.activeSelf)
        {
            Debug.Log("complete");
            GamePlayUI._instance.successPanel.SetActive(true);

            CallAndroidUtil.GetInstance.CallAndroid("chaping");
            Debug.Log("成功");
            int levelno = PlayerPrefs.GetInt("levelno");
            levelno++;
            PlayerPrefs.SetInt("levelno", levelno);
            int totalLevels = PlayerPrefs.GetInt("totallevels");
            // totallevels only grows here: levelno becoming 5 with totallevels 4 stores 5, while
            // replaying an earlier level leaves it unchanged.
            if (totalLevels < levelno)
            {
                totalLevels = levelno;
                PlayerPrefs.SetInt("totallevels", totalLevels);
            }
            
            Invoke("levelEndDelay", 3f);
        }
        
    }



    void levelEndDelay()
    {
        // Uses the same tiny time scale as GamePlayUI.pause; the end-panel button handlers set it
        // back to 1 before loading a scene.
        Time.timeScale = 0.000001f;

    }
}
