/*
 * Holds the gameplay screen's panels and provides button handlers for pause, resume, restart,
 * menu, next level, skipping the objective and rating. Each handler first plays the general button
 * sound when a SoundManager instance exists. It then changes the time scale, toggles a panel or
 * loads a scene. Scenes 0 and 1 are loaded by build index, and every handler that loads one first
 * resets the time scale to 1, so the new scene does not start nearly frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayUI : MonoBehaviour
{
    /// <summary>
    /// Static reference set in Awake; GamePlaymanager reaches the panels through it, and the last
    /// GamePlayUI to wake overwrites it.
    /// </summary>
    public static GamePlayUI _instance;
    public GameObject pauseBtn;
    public GameObject timer;
    public GameObject successPanel;
    public GameObject failPanel;
    public GameObject timesUpPanel;
    public GameObject pausePanel;
    public GameObject playercarPanel;
    public GameObject playerCharacterPanel;
    public GameObject objectivPanel;
  
    // Use this for initialization
    void Awake()
    {
         _instance = this;
    }

    // Update is called once per frame
    void Update()
    {

       
    }
    public void pause()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        // The time scale is set to a tiny positive value rather than zero, which leaves scaled
        // motion and Invoke timers nearly frozen; resume sets it back to 1.
        Time.timeScale = 0.000001f;

        pausePanel.SetActive(true);
    }
    public void resume()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1;

        pausePanel.SetActive(false);
    }

    /// <summary>
    /// A restart from the pause panel reloads scene 1 without touching the stored levelno, unlike
    /// levelCompRestart.
    /// </summary>
    public void pauseRestart()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void pauseMainMenu()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }


    public void levelEndMainMenu()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }

        Time.timeScale = 1;

        SceneManager.LoadScene(0);
    }

    public void levelCompRestart()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
         Time.timeScale = 1;
        // levelComplete has already raised levelno by one, so it is lowered again before scene 1
        // reloads; finishing level 3 stores 4, and this puts back 3. totallevels is not lowered.
        int levelno = PlayerPrefs.GetInt("levelno");
        levelno--;
        PlayerPrefs.SetInt("levelno" , levelno);
        SceneManager.LoadScene(1);
    }
    public void levelFailRestart()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void next()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        Time.timeScale = 1;
        // Stores the levelselection key as 1 in PlayerPrefs, then returns to scene 0.
        PlayerPrefs.SetInt("levelselection", 1);
        SceneManager.LoadScene(0);
    }

    public void skipObjective()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        // Hides the objective panel and shows the timer object in its place.
        objectivPanel.SetActive(false);
        timer.SetActive(true);

    }
    public void rateUS()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
        // Opens the URL held in UserPreferences.rateUsLink with the platform's default handler.
        Application.OpenURL(UserPreferences.rateUsLink);
    }

    /// <summary>
    /// This and the promotion handlers below only play the button sound.
    /// </summary>
    public void promotionImpossibleTracks()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }
    public void promotionUSTruck()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }
    public void promotionPoliceHorse()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void promotionCoastGuardBeachRescue()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void promotionWaterSurfer()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }
    public void promotionStrangeHero()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void promotionStreetRacing()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }

    public void promotionNinjaWarHero()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.playGenralButtonSound();
        }
    }
}
