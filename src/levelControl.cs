/*
 * Runs a level's end states and menus. Crash and finish each open their result panel at most once
 * per level, crash also starts a material blink on the hit object, and the buttons load scenes
 * through LOADER's loadingCode. Progress is kept in PlayerPrefs: "ATM" holds the current theme,
 * "ALV" the current level, and "<theme>_<level>" = 1 marks a level unlocked. CheckTheme counts
 * unlocked levels to open later themes. Start must run before any button handler, because it looks
 * up LOADER.
 */
using UnityEngine;

public class levelControl : MonoBehaviour {

    public GameObject btn_replay;
    public GameObject btn_main;
    public GameObject btn_skin;

    [Header("GUI")]
    public GameObject GUI_onsuccess;
    public GameObject GUI_oncrash;
    public GameObject GUI_playscreen;
    public GameObject GUI_onpause;
    public GameObject GUI_setting;


    [Header("SOUND")]
    public GameObject DontDestroySound;
    public bool sfxEn = true;

    [Header("Blink Material")]
    public Material blinkMaterial;
    private Material normMaterial;
    private GameObject blinkObject;

    static public levelControl instance;

    private bool success = false;
    private bool crash = false;
    private GameObject LOADER;
    private GameObject addStatics;
    public AudioSource crashMusic;

    public Material carBody1;

    public static levelControl Instance {
        get { return instance; }
    }

    /// <summary>
    /// The first instance becomes the shared one and later ones do not replace it. The player car
    /// is then found as a clone by name, and carBody1 takes its first material, or that of the
    /// child "Body_" when the car's own renderer has none.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        

        GameObject playerCar = GameObject.Find(versionCs.Instance.cars[mainmenu.carID].name+"(Clone)");

        if (playerCar.GetComponent<MeshRenderer>().materials.Length != 0)
        {
            carBody1 = playerCar.GetComponent<MeshRenderer>().materials[0];
        }
        else
        {

            carBody1 = playerCar.transform.FindChild("Body_").GetComponent<MeshRenderer>().materials[0];
        }
    
    }

    /// <summary>
    /// The interstitial is shown and the play screen hidden on every call, but sound, panel and
    /// blink happen only if neither crash nor finish has happened yet. SFX 0 means sound is on.
    /// </summary>
    public void _OnCrash(GameObject crashObject)
    {
        CytarenSdk.Instance.ShowInterstitial();
        GUI_playscreen.SetActive(false);

        if (!success && !crash)
        {
            if (PlayerPrefs.GetInt("SFX", 0) == 0)
            {
                crashMusic.Play();
            }
            crash = true;
            GUI_oncrash.GetComponent<guiAnm_panel>()._openPanel();
            GUI_oncrash.SetActive(true);
            startBlink(crashObject);
        }
    }

    public void ClickSetting()
    {
        CytarenSdk.Instance.ShowInterstitial();
        GUI_playscreen.SetActive(false);
        GUI_setting.GetComponent<guiAnm_panel>()._openPanel();
        GUI_setting.SetActive(true);
    }

    public void ClickCloseSetting()
    {
        GUI_playscreen.SetActive(true);
        GUI_setting.SetActive(false);
    }

    /// <summary>
    /// Unlocks the next level of the same theme and stores it in ALV. After level 70, it moves to
    /// level 1 of the next theme up to theme 7; for example, theme 2 level 70 sets ATM 3 and "3_1"
    /// = 1. At theme 7 level 70 nothing changes.
    /// </summary>
    public void _OnFinish()
    {
        CytarenSdk.Instance.ShowInterstitial();
        GUI_playscreen.SetActive(false);
        if (!crash && !success)
        {
            success = true;
            GUI_onsuccess.GetComponent<guiAnm_panel>()._openPanel();
            GUI_onsuccess.SetActive(true);
            int theLevel = PlayerPrefs.GetInt("ALV", 1);

            if (theLevel + 1 != 71)
            {
                theLevel += 1;
                PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM", 1).ToString() + "_" + theLevel.ToString(), 1);
                PlayerPrefs.SetInt("ALV", theLevel);
                CheckTheme();
            }
            else if(PlayerPrefs.GetInt("ATM",1)<7)
            {
                theLevel = 1;
                PlayerPrefs.SetInt("ALV", 1);
                PlayerPrefs.SetInt("ATM", PlayerPrefs.GetInt("ATM", 1) + 1);
                PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1) + "_1", 1);
                CheckTheme();
            }
        }

    }

    /// <summary>
    /// Loads the level in ALV, which _OnFinish has already advanced, after marking it unlocked.
    /// When the last theme is on level 70 and the chosen level is also 70, it returns to the "main"
    /// scene instead.
    /// </summary>
    public void ClickNext()
    {
        int level = PlayerPrefs.GetInt("ALV", 1);

        if (PlayerPrefs.GetInt("ATM", 1) == 7 && level == 70 && levelButton.theLevel == 70)
        {
            Application.LoadLevel("main");
            return;
        }

        PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM", 1).ToString() + "_" + (level).ToString(), 1);
        PlayerPrefs.SetInt("ALV", level);
        levelButton.theLevel = level;
        CheckTheme();
        LOADER.GetComponent<loadingCode>().openLevel("T" + PlayerPrefs.GetInt("ATM", 1).ToString() + "_L" + level.ToString("00"));
    }

    /// <summary>
    /// Follows the same steps as ClickNext, except that CheckTheme runs before theLevel is updated.
    /// </summary>
    public void ClickNextSkip(bool skip = false)
    {
        int level = PlayerPrefs.GetInt("ALV", 1);

        if (PlayerPrefs.GetInt("ATM", 1) == 7 && level == 70 && levelButton.theLevel == 70)
        {
            Application.LoadLevel("main");
            return;
        }

        PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM", 1).ToString() + "_" + (level).ToString(), 1);
        PlayerPrefs.SetInt("ALV", level);
        CheckTheme();
        levelButton.theLevel = level;
        LOADER.GetComponent<loadingCode>().openLevel("T" + PlayerPrefs.GetInt("ATM", 1).ToString() + "_L" + level.ToString("00"));
    }

    /// <summary>
    /// For themes 1 to 6, counts unlocked levels from level 1 up to each theme's first locked
    /// level, at most 70 per theme. Passing 64, 129, 184, 239, 299 or 359 opens themes 2 to 7
    /// respectively by setting "T&lt;n&gt;" and "&lt;n&gt;_1". For example, themes 1 and 2 complete
    /// give 140, which opens theme 3.
    /// </summary>
    public void CheckTheme()
    {
        int unlockedLevels = 0;

        for (int i = 1; i != 7; i++)
        {
            for (int k = 1; k != 71; k++)
            {
                if (PlayerPrefs.GetInt(i.ToString() + "_" + k.ToString(),0) == 1)
                {
                    unlockedLevels++;
                }
                else
                {
                    break;
                }
            }
        }


        if (unlockedLevels > 64)
        {
            PlayerPrefs.SetInt("T2", 1);
            PlayerPrefs.SetInt("2_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T2", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T2", 1);
            }
        }

        if (unlockedLevels > 129)
        {
            PlayerPrefs.SetInt("T3", 1);
            PlayerPrefs.SetInt("3_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T3", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T3", 1);
            }
        }

        if (unlockedLevels > 184)
        {
            PlayerPrefs.SetInt("T4", 1);
            PlayerPrefs.SetInt("4_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T4", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T4", 1);
            }
        }

        if (unlockedLevels > 239)
        {
            PlayerPrefs.SetInt("T5", 1);
            PlayerPrefs.SetInt("5_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T5", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T5", 1);
            }
        }

        if (unlockedLevels > 299)
        {
            PlayerPrefs.SetInt("T6", 1);
            PlayerPrefs.SetInt("6_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T6", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T6", 1);
            }
        }

        if (unlockedLevels > 359)
        {
            PlayerPrefs.SetInt("T7", 1);
            PlayerPrefs.SetInt("7_1", 1);
            if (PlayerPrefs.GetInt("EVENT_T7", 0) == 0)
            {
                PlayerPrefs.SetInt("EVENT_T7", 1);
            }
        }
        Debug.Log("Open level " + unlockedLevels);
    }

    public void ClickRestart()
    {
        int theLevel = levelButton.theLevel;
        // Replays the chosen level. If ALV is below it, ATM is stepped back one: after finishing
        // theme 2 level 70, ALV = 1 and ATM = 3, so theLevel 70 sets ATM back to 2 and loads
        // "T2_L70".
        PlayerPrefs.SetInt("ATM", PlayerPrefs.GetInt("ATM", 1) - (PlayerPrefs.GetInt("ALV", 1) < theLevel ? 1 : 0));
        PlayerPrefs.SetInt("ALV", theLevel);

        LOADER.GetComponent<loadingCode>().openLevel("T" + PlayerPrefs.GetInt("ATM", 1).ToString() + "_L" + theLevel.ToString("00"));

    }

    public void ClickMain()
    {
        LOADER.GetComponent<loadingCode>().openLevel("main");
    }

    public void ClickPause()
    {
        GUI_playscreen.SetActive(false);
        GUI_onpause.GetComponent<guiAnm_panel>()._openPanel();
        GUI_onpause.SetActive(true);
    }

    public void ClickPauseContunie()
    {
        GUI_onpause.SetActive(false);
        GUI_playscreen.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        // SFX 0, the default, means sound is on; SfxON and SfxOFF write the same key.
        if (PlayerPrefs.GetInt("SFX", 0) == 0)
        {
            sfxEn = true;
        }
        else {
            sfxEn = false;
        }

        try
        {
            // Creates one persistent sound object, named so that later scenes find it and skip
            // creating another; any exception in this block is swallowed.
            if (GameObject.Find("DontDestroySound") == null)
            {
                (Instantiate(DontDestroySound) as GameObject).name = "DontDestroySound";
            }
            else
            {
                Debug.Log("Var");
            }
        }
        catch
        {
        }
        


        // The button handlers depend on these lookups.
        addStatics = GameObject.Find("addStatics");
        LOADER = GameObject.Find("LOADER");
    }
	
    /// <summary>
    /// Off phase of the blink: restores the saved material for 0.4 s, then schedules the on phase.
    /// Each phase schedules the other, so the cycle keeps going.
    /// </summary>
    void InvokeBlinkOff()
    {
        blinkObject.GetComponent<Renderer>().material = normMaterial;
        Invoke("InvokeBlinkOn", 0.4f);
    
    }

    void InvokeBlinkOn()
    {
        // On phase: shows the blink material for 0.3 s before switching back.
        blinkObject.GetComponent<Renderer>().material = blinkMaterial;
        Invoke("InvokeBlinkOff", 0.3f);
    }

    void startBlink(GameObject crashObject)
    {

        // Only an object with a Renderer blinks; its material at crash time is saved for the off
        // phases.
        if (crashObject.GetComponent<Renderer>() != null)
        {
            normMaterial = crashObject.GetComponent<Renderer>().material;
            blinkObject = crashObject;
            InvokeBlinkOn();
        }
    }

    public void SfxON()
    {
        sfxEn = true;
        PlayerPrefs.SetInt("SFX", 0);
    }

    public void SfxOFF()
    {
        sfxEn = false;
        PlayerPrefs.SetInt("SFX", 1);
    }


    public void ClickSkipLevel()
    {
    }
}
