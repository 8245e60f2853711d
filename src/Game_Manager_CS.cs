/*
 * Drives the in-level screens. Each Show method sets one of six screen flags true and activates
 * the matching panel, and it deactivates the other five, sets Time.timeScale and writes IS_PAUSED
 * to PlayerPrefs. Update maps Escape onto those methods according to the current flag. It also
 * polls any scene load started by LoadLevelAsyn and prints its percentage. When CAN_SHOW_ADS is 0,
 * five of the six Show methods ask the scene's AdsController for an ad, so one must exist.
 * Completing a level writes 1 to the next level's IS_LEVELn_LOCKED key and calls FinishAnimation
 * on the Player-tagged object.
 */
using UnityEngine;

using UnityEngine.UI;

public class Game_Manager_CS : MonoBehaviour {

    /// <summary>
    /// Panels swapped by the Show methods. All six must be assigned, because every Show method sets
    /// each one.
    /// </summary>
    public GameObject PlayScreenObjects;
    public GameObject PauseScreenObjects;
    public GameObject LevelCompleteObjects;
    public GameObject LevelFailedObjects;
    public GameObject ReviveObjects;
    public GameObject InAppObjects;

    /// <summary>
    /// Flags that mirror which panel is active. Update reads them to decide what Escape does.
    /// </summary>
    public bool Play_Screen;
    public bool Pause_Screen;
    public bool Level_Complete_Screen;
    public bool Level_Failed_Screen;
    public bool Revive_Screen;
    public bool In_App_Screen;

    /// <summary>
    /// Set by LoadLevelAsyn and cleared by Update once the load reports done. Null means no load is
    /// being tracked.
    /// </summary>
    private AsyncOperation loading_obj;
    public Text LoadingText;
    public GameObject LoadingObjects;

    void Awake()
    {
    }
    // Use this for initialization
    void Start () {

        // Keeps the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        ShowPlayScreenObjects();

        // Resets CURRENT_CASH to 0 every time this scene starts.
        PlayerPrefs.SetInt("CURRENT_CASH", 0);


    }
	
	// Update is called once per frame
	void Update () {
        // Escape only acts in the play, pause and in-app states: play pauses, and the other two
        // resume play. It is ignored on the complete, failed and revive screens.
        if (Input.GetKeyDown(KeyCode.Escape))

        {
            if (Play_Screen)
            {
                ShowPauseScreenObjects();
            }
            else if (Pause_Screen)
            {
                ShowPlayScreenObjects();
            }
            else if (In_App_Screen)
            {
                ShowPlayScreenObjects();
            }
        }


        if (loading_obj != null)
        {
            if (loading_obj.isDone == false)
            {
                // Progress runs from 0 to 1, so 0.45 shows as "45%". The int cast truncates, so
                // 0.999 shows 99.
                LoadingText.text = "" + (int)(loading_obj.progress * 100) + "%";
            }
            else
            {
                // Once the load is done, tracking stops and the text is no longer rewritten.
                loading_obj = null;
            }

        }
    }

    public void ShowPlayScreenObjects()
    {
       

        // MOTION_BLUR=1 takes precedence over SLOW_EFFECT. With both at 1 the scale is 1. Half
        // speed (0.5) happens only when SLOW_EFFECT is 1 and MOTION_BLUR is not.
        if (PlayerPrefs.GetInt("MOTION_BLUR") == 1)
        {
            Time.timeScale = 1f;
        }
        else if (PlayerPrefs.GetInt("SLOW_EFFECT") == 1)
        {
            Time.timeScale = 0.5f;
        }
        else 
        {
            Time.timeScale = 1f;
        }

        // OpenInAppInGamePlay requires IS_PAUSED to be 0, so this write is what lets the in-app
        // screen open again.
        PlayerPrefs.SetInt("IS_PAUSED", 0);
        Play_Screen = true;
        Pause_Screen = false;
        Level_Complete_Screen = false;
        Level_Failed_Screen = false;
        Revive_Screen = false;
        In_App_Screen = false;


        PlayScreenObjects.SetActive(true);
        PauseScreenObjects.SetActive(false);
        LevelCompleteObjects.SetActive(false);
        LevelFailedObjects.SetActive(false);
        ReviveObjects.SetActive(false);
        InAppObjects.SetActive(false);

        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {
        }

    }

    public void ShowPauseScreenObjects()
    {
        // Freezes game time completely while the pause panel shows.
        Time.timeScale = 0;

        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Play_Screen = false;
        Pause_Screen = true;
        Level_Complete_Screen = false;
        Level_Failed_Screen = false;
        Revive_Screen = false;
        In_App_Screen = false;


        PlayScreenObjects.SetActive(false);
        PauseScreenObjects.SetActive(true);
        LevelCompleteObjects.SetActive(false);
        LevelFailedObjects.SetActive(false);
        ReviveObjects.SetActive(false);
        InAppObjects.SetActive(false);

        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {
            // Requires an active AdsController in the scene; FindObjectOfType returns null when
            // there is none.
            FindObjectOfType<AdsController>().GetComponent<AdsController>().ShowUnityAd();
            

        }
    }
    /// <summary>
    /// Scheduled by the complete and failed screens to stop game time five seconds after they
    /// appear.
    /// </summary>
    void time0()
    {
        Time.timeScale = 0;
    }
    public void ShowLevelCompleteObjects()
    {
        // Time runs at normal speed for five seconds on the result screen, then time0 sets it to
        // 0. IS_PAUSED is already 1 during those seconds.
        Time.timeScale = 1f;
        Invoke("time0", 5f);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Play_Screen = false;
        Pause_Screen = false;
        Level_Complete_Screen = true;
        Level_Failed_Screen = false;
        Revive_Screen = false;
        In_App_Screen = false;


        PlayScreenObjects.SetActive(false);
        PauseScreenObjects.SetActive(false);
        LevelCompleteObjects.SetActive(true);
        LevelFailedObjects.SetActive(false);
        ReviveObjects.SetActive(false);
        InAppObjects.SetActive(false);

        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {
            FindObjectOfType<AdsController>().GetComponent<AdsController>().ShowUnityAd();

        }

        // Completing LevelN writes 1 to the key for level N+1. For example, finishing Level2 sets
        // IS_LEVEL3_LOCKED. Level5 and any other scene name write nothing.
        if (Application.loadedLevelName == "Level1")
        {
            PlayerPrefs.SetInt("IS_LEVEL2_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level2")
        {
            PlayerPrefs.SetInt("IS_LEVEL3_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level3")
        {
            PlayerPrefs.SetInt("IS_LEVEL4_LOCKED", 1);
        }
        else if (Application.loadedLevelName == "Level4")
        {
            PlayerPrefs.SetInt("IS_LEVEL5_LOCKED", 1);
        }

        // Requires a Player-tagged object with an AnimationController on itself or a child.
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<AnimationController>().FinishAnimation();



    }

    public void ShowLevelFailedObjects()
    {
        Time.timeScale = 1f;
        Invoke("time0", 5f);
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Play_Screen = false;
        Pause_Screen = false;
        Level_Complete_Screen = false;
        Level_Failed_Screen = true;
        Revive_Screen = false;
        In_App_Screen = false;


        PlayScreenObjects.SetActive(false);
        PauseScreenObjects.SetActive(false);
        LevelCompleteObjects.SetActive(false);
        LevelFailedObjects.SetActive(true);
        ReviveObjects.SetActive(false);
        InAppObjects.SetActive(false);
        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {

            FindObjectOfType<AdsController>().GetComponent<AdsController>().ShowUnityAd();

        }
    }
    public void ShowReviveObjects()
    {
        // Freezes time at once, unlike the complete and failed screens. This screen and the in-app
        // screen call showAdmobInter rather than ShowUnityAd.
        Time.timeScale = 0;
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Play_Screen = false;
        Pause_Screen = false;
        Level_Complete_Screen = false;
        Level_Failed_Screen = false;
        Revive_Screen = true;
        In_App_Screen = false;


        PlayScreenObjects.SetActive(false);
        PauseScreenObjects.SetActive(false);
        LevelCompleteObjects.SetActive(false);
        LevelFailedObjects.SetActive(false);
        ReviveObjects.SetActive(true);
        InAppObjects.SetActive(false);
        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {

            FindObjectOfType<AdsController>().GetComponent<AdsController>().showAdmobInter();

        }
    }
    public void OpenInAppInGamePlay()
    {
        // Opens the in-app screen only when all four stored values are 0. Any non-zero value makes
        // the call do nothing.
        if (PlayerPrefs.GetInt("Playing_Start_Up_Animation") == 0 &&
            PlayerPrefs.GetInt("MOTION_BLUR") == 0 &&
            PlayerPrefs.GetInt("SLOW_EFFECT") == 0 &&
            PlayerPrefs.GetInt("IS_PAUSED") == 0)
        {
            ShowInAppObjects();
        }

    }
    public void ShowInAppObjects()
    {
        Time.timeScale = 0;
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Play_Screen = false;
        Pause_Screen = false;
        Level_Complete_Screen = false;
        Level_Failed_Screen = false;
        Revive_Screen = false;
        In_App_Screen = true;


        PlayScreenObjects.SetActive(false);
        PauseScreenObjects.SetActive(false);
        LevelCompleteObjects.SetActive(false);
        LevelFailedObjects.SetActive(false);
        ReviveObjects.SetActive(false);
        InAppObjects.SetActive(true);
        if (PlayerPrefs.GetInt("CAN_SHOW_ADS") == 0)
        {

            FindObjectOfType<AdsController>().GetComponent<AdsController>().showAdmobInter();

        }
    }
    ///////////////////////////////////////
    // LoadLevelFunctions with Loading Bar
    ///////////////////////////////////////
    public void LoadLevelAsyn(string name)
    {
        // Stores the operation so Update can show its progress in LoadingText.
        loading_obj = Application.LoadLevelAsync(name);
        LoadingObjects.active = true;
    }
    public void LoadLevelSelectionScene()
    {
        // Each loader passes a fixed scene name to LoadLevelAsyn, which shows the loading panel.
        LoadLevelAsyn("LevelSelection");
       
    }
    public void LoadMenuScene()
    {

        LoadLevelAsyn("Menu");
    }
    public void LoadLevel1()
    {
        LoadLevelAsyn("Level1");
    }
    public void LoadLevel2()
    {
        LoadLevelAsyn("Level2");
    }
    public void LoadLevel3()
    {
        LoadLevelAsyn("Level3");
    }
    public void LoadLevel4()
    {
        LoadLevelAsyn("Level4");
    }
    public void LoadLevel5()
    {
        LoadLevelAsyn("Level5");
    }
}
