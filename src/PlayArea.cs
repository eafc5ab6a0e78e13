/*
 * Runs one level session. Start clears the shared end-of-level flags, caches the car controllers
 * and holds the timer behind the mission briefing. Each frame, Update counts the timer down,
 * refreshes the HUD and watches the static flags CHK_LEVEL_Complete and CHK_GameOver, which other
 * scripts can set. The first end condition freezes the controlled car and starts a coroutine that
 * shows a result canvas and then an interstitial ad. CHK_ALERT_OPEN gates all of this: while it is
 * 1 the timer stops and no further end sequence can start, and progress between scenes is kept in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using EasyMobile;

public class PlayArea : MonoBehaviour
{

    public Canvas LVL_Complete_Can, LVL_Failed_Can, Pause_Can, RateUS_Can, MissionInfo_Can;

    /// <summary>
    /// Static so other scripts such as Over_Collision can raise them; Update acts on a value of 1.
    /// </summary>
    public static int CHK_LEVEL_Complete, CHK_GameOver;
    /// <summary>
    /// 1 while the briefing, pause or a result canvas is up; it stops the timer and blocks every
    /// end check in Update.
    /// </summary>
    int CHK_ALERT_OPEN;

    /// <summary>
    /// Seconds left in the level; shown as mm:ss and, times two, as the time bonus.
    /// </summary>
    public static float timeLeft = 300;
    public static int LVL_Coin;

    float minutes, seconds;

    public static int Total_LVL_Coin;

    float timeCount;
    float C_minutes, C_seconds;

    public GameObject Checkpoint_TXT_Obj;

    public Text LVL_CheckPoint_TXT;
    public Text Mission_info_TXT;
    public Text LVL_NO_TXT;
    public Text Time_TXT;
    public Text LVLCoin_TXT;
    public Text LVLComp_Time_TXT;
    public Text LVLComp_TotalCoin_TXT;
    public Text LVLComp_Track_TXT;
    public Text CarReset_TXT;
    public Button DoubleCash_BT;
    public Button WatchVideo_BT;
    public Button Pause_BT;


    public RCC_CarControllerV3[] carControllers;

    void Start() 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Time.timeScale = 1;

        AudioListener.volume = 1f;

        PlayerPrefs.SetInt("CAR_SOUND",PlayerPrefs.GetInt("SOUND"));

        // MUSIC
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().PlayareaBG_Sound();
            }
        }

        CHK_LEVEL_Complete = 0;
        CHK_GameOver = 0;
        CHK_ALERT_OPEN = 0;

        // The player gets three manual car resets per level, spent by RESET_CAR.
        PlayerPrefs.SetInt("Car_RESET_3TIME", 3);

        Total_LVL_Coin = 0;
        LVL_Coin = 0;
        timeCount = 0;

        // Cached once; only controllers with canControl are frozen, unfrozen or reset below.
        carControllers = GameObject.FindObjectsOfType<RCC_CarControllerV3>();


        // The briefing opens with sound muted and CHK_ALERT_OPEN set, so the countdown starts only
        // after Mission_Info_OK.
        MissionInfo_Can.enabled = true;
        AudioListener.volume = 0f;
        CHK_ALERT_OPEN = 1;
        Mission_Info();
    }

    void Mission_Info()
    {
        // Levels 4 and 5 are checkpoint missions and also show the checkpoint counter; a level
        // number outside 1 to 10 leaves the text unchanged.
        switch (PlayerPrefs.GetInt("LVL_NO"))
        {

            case 1:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 2:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 3:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 4:
                Mission_info_TXT.text = "YOU HAVE TO CROSS  [ 15 ]  CHECKPOINT BEFORE YOU RUN OUT OF TIME";

                Checkpoint_TXT_Obj.SetActive(true);

                break;

            case 5:
                Mission_info_TXT.text = "YOU HAVE TO CROSS  [ 12 ]  CHECKPOINT BEFORE YOU RUN OUT OF TIME";

                Checkpoint_TXT_Obj.SetActive(true);

                break;

            case 6:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 7:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 8:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 9:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

            case 10:
                Mission_info_TXT.text = "MAKE SURE YOU REACH YOUR DESTINATION ON TIME";

                break;

        }
    }


    public void Mission_Info_OK()
    {
        MissionInfo_Can.enabled = false;
        AudioListener.volume = 1f;
        BT_Sound();
        CHK_ALERT_OPEN = 0;
    }

    
	void Update () 
    {
        // Pause is unavailable while the Car_FallDown preference is 1.
        if (PlayerPrefs.GetInt("Car_FallDown") == 1)
        {
            Pause_BT.interactable = false;
        }
        else
        {
            Pause_BT.interactable = true;
        }


        if (timeLeft > 0)
        {
            if (CHK_ALERT_OPEN == 0)
            {
                timeLeft -= Time.deltaTime;
            }

            // For example, timeLeft 125.7 gives minutes 2 and seconds 5.7, which the "00" format
            // below rounds to "02:06".
            minutes = Mathf.Floor(timeLeft / 60);
            seconds = timeLeft % 60;

            if (CHK_ALERT_OPEN == 0)
            {
                timeCount += Time.deltaTime;
            }

            C_minutes = Mathf.Floor(timeCount / 60);
            C_seconds = timeCount % 60;
        }
        else if (timeLeft <= 0)
        {
            // Once time is up the display holds at 00:00 instead of going negative.
            minutes = 0;
            seconds = 0;

        }


        LVL_CheckPoint_TXT.text = "POINT - " + CheckPoint_Sequence.CollectPoint + "/" + CheckPoint_Sequence.Total_CheckPoint;

        Time_TXT.text = "TIME  -  " + minutes.ToString("00") + ":" + seconds.ToString("00");
        LVL_NO_TXT.text = "LEVEL - " + PlayerPrefs.GetInt("LVL_NO");
        LVLComp_Track_TXT.text = "LEVEL  " + PlayerPrefs.GetInt("LVL_NO");

        LVLCoin_TXT.text = "" + LVL_Coin;
        // The cast applies before the multiply: 125.7 s becomes 125, shown as a 250 time bonus.
        LVLComp_Time_TXT.text = "" + (int)timeLeft * 2;
        LVLComp_TotalCoin_TXT.text = "" + Total_LVL_Coin;

        CarReset_TXT.text = "" + PlayerPrefs.GetInt("Car_RESET_3TIME");


        // The three end checks run in order and each sets CHK_ALERT_OPEN first, so only one can
        // fire; if completion and failure are both flagged in the same frame, completion wins.
        if (CHK_ALERT_OPEN == 0 && CHK_LEVEL_Complete == 1)
        {
            CHK_ALERT_OPEN = 1;

            // Making the controlled car's rigidbody kinematic stops it in place while the result
            // canvas is up.
            for (int i = 0; i < carControllers.Length; i++)
            {
                if (carControllers[i].canControl)
                {
                    carControllers[i].GetComponent<Rigidbody>().isKinematic = true;
                }
            }

            PlayerPrefs.SetInt("CAR_SOUND",1);


            StartCoroutine(LVL_Complete());
        }

        

        if (CHK_ALERT_OPEN == 0 && CHK_GameOver == 1)
        {
            CHK_ALERT_OPEN = 1;

            for (int i = 0; i < carControllers.Length; i++)
            {
                if (carControllers[i].canControl)
                {
                    carControllers[i].GetComponent<Rigidbody>().isKinematic = true;
                }
            }

            PlayerPrefs.SetInt("CAR_SOUND", 1);

            StartCoroutine(GameOver());
        }


        // A timeout reuses the failure sequence but leaves CAR_SOUND as it is and CHK_GameOver at
        // 0.
        if (CHK_ALERT_OPEN == 0 && timeLeft <= 0)
        {
            CHK_ALERT_OPEN = 1;

            for (int i = 0; i < carControllers.Length; i++)
            {
                if (carControllers[i].canControl)
                {
                    carControllers[i].GetComponent<Rigidbody>().isKinematic = true;
                }
            }

            StartCoroutine(GameOver());
        }

	}

    /// <summary>
    /// Pausing sets the alert flag, which stops the timer, and freezes the controlled car;
    /// BT_Resume undoes both.
    /// </summary>
    public void BT_Pause()
    {
        BT_Sound();
        AudioListener.volume = 0f;

        CHK_ALERT_OPEN = 1;

        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                carControllers[i].GetComponent<Rigidbody>().isKinematic = true;
            }
        }

        Pause_Can.enabled = true;
    }

    public void BT_Resume()
    {
        AudioListener.volume = 1f;
        BT_Sound();
        CHK_ALERT_OPEN = 0;

        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                carControllers[i].GetComponent<Rigidbody>().isKinematic = false;
            }
        }

        Pause_Can.enabled = false;
    }

    public void BT_Restart()
    {
        BT_Sound();
        Time.timeScale = 1;
        // Loading through the Loading scene with CHK_HOME at 0 returns to the play area at the
        // same level.
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// CHK_HOME 1 makes the Loading scene go to Splash instead of the play area.
    /// </summary>
    public void BT_Home()
    {
        BT_Sound();
        Time.timeScale = 1;
        PlayerPrefs.SetInt("CHK_HOME",1);
        Application.LoadLevel("Loading");
    }

    public void BT_Next()
    {
        BT_Sound();
        // Once RATE_ALERT_OPEN, raised in LVL_Complete, reaches 3, the rate prompt opens instead
        // of advancing and the counter restarts; Next must then be pressed again. RATE_CLICK 1,
        // set by BT_RateUS_Never, suppresses the prompt.
        if (PlayerPrefs.GetInt("RATE_CLICK") == 0 && PlayerPrefs.GetInt("RATE_ALERT_OPEN") >= 3)
        {
            PlayerPrefs.SetInt("RATE_ALERT_OPEN", 0);
            BT_RateUS_Open();
        }
        else
        {
            // Finishing level 10 returns home instead of raising LVL_NO.
            if (PlayerPrefs.GetInt("LVL_NO") == 10)
            {
                PlayerPrefs.SetInt("CHK_HOME", 1);
                Application.LoadLevel("Loading");
            }
            else
            {
                PlayerPrefs.SetInt("LVL_NO", PlayerPrefs.GetInt("LVL_NO") + 1);
                Application.LoadLevel("Loading");
            }
        }
    }

    IEnumerator LVL_Complete()
    {
        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<Sound_Manager>().LVL_Complete_Sound();
            go.GetComponent<Sound_Manager>().BG_Sound.volume = 0f;
            go.GetComponent<Sound_Manager>().Playarea_BG.volume = 0f;
        }
        yield return new WaitForSeconds(0.10f);

        LVL_Complete_Can.enabled = true;

        

        // For example, 40 coins with 125.7 s left gives 40 + 250 = 290, added to CURRENT_GOLD at
        // once.
        Total_LVL_Coin = LVL_Coin + (int)timeLeft * 2;

        PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + Total_LVL_Coin);

        // Only a level at or past the unlock mark advances it: finishing level 4 with
        // LVL_COMPLETED at 4 makes it 5, while replaying level 2 changes nothing.
        if (PlayerPrefs.GetInt("LVL_NO") >= PlayerPrefs.GetInt("LVL_COMPLETED"))
        {
            PlayerPrefs.SetInt("LVL_COMPLETED", PlayerPrefs.GetInt("LVL_COMPLETED") + 1);
        }
        

        PlayerPrefs.SetInt("RATE_ALERT_OPEN", PlayerPrefs.GetInt("RATE_ALERT_OPEN") + 1);


        // The result stays audible for three seconds, then the listener is muted half a second
        // before the interstitial.
        yield return new WaitForSeconds(3f);

        AudioListener.volume = 0;
        yield return new WaitForSeconds(0.50f);
        AdManager.ShowInterstitialAd();
    }

    IEnumerator GameOver()
    {
        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<Sound_Manager>().GameOver_Sound();
            go.GetComponent<Sound_Manager>().BG_Sound.volume = 0f;
            go.GetComponent<Sound_Manager>().Playarea_BG.volume = 0f;
        }
        yield return new WaitForSeconds(0.1f);

        LVL_Failed_Can.enabled = true;

        yield return new WaitForSeconds(2f);

        // A timeout arrives here with CHK_GameOver still 0, so the listener is left on before the
        // ad.
        if (CHK_GameOver == 1)
        {
            AudioListener.volume = 0;
        }

        yield return new WaitForSeconds(.5f);
        AdManager.ShowInterstitialAd();
    }

    /// <summary>
    /// Stores 3 under WATCH_VIDEO_CALL, where Video_To_Countinue stores 2, then requests a rewarded
    /// ad from AdManager.
    /// </summary>
    public void Video_To_DoubleCash()
    {
        PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 3);
        AdManager.ShowRewardedAd();
    }

    /// <summary>
    /// Total_LVL_Coin was already added once in LVL_Complete, so adding it again and doubling the
    /// shown total turns 290 into 580 in both places; the button is then disabled so this runs
    /// once.
    /// </summary>
    public void BT_DoubleCash()
    {
        PlayerPrefs.SetInt("CURRENT_GOLD", PlayerPrefs.GetInt("CURRENT_GOLD") + Total_LVL_Coin);

        Total_LVL_Coin *= 2;


        DoubleCash_BT.interactable = false;
        DoubleCash_BT.GetComponent<Scale_Animation>().enabled = false;
    }

    /// <summary>
    /// Only a car slower than 5 can be reset. With resets left, it spends one, moves the car with
    /// ResetCar_USER and restores the gear button; with none left, the attempt fails the level. At
    /// speed 5 or more nothing happens.
    /// </summary>
    public void RESET_CAR()
    {
        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                if (PlayerPrefs.GetInt("Car_RESET_3TIME") > 0 && carControllers[i].speed < 5)
                {
                    PlayerPrefs.SetInt("Car_RESET_3TIME", PlayerPrefs.GetInt("Car_RESET_3TIME") - 1);

                    BT_Sound();
                    carControllers[i].ResetCar_USER();

                    GameObject go = GameObject.Find("Gear");
                    if (go)
                    {
                        go.GetComponent<RCC_UIDashboardButton>().Default_Gear_On_Reset();
                    }
                }
                else if (PlayerPrefs.GetInt("Car_RESET_3TIME") <= 0 && carControllers[i].speed < 5)
                {
                    CHK_GameOver = 1;
                }
            }
        }
    }

    public void Video_To_Countinue()
    {
        PlayerPrefs.SetFloat("WATCH_VIDEO_CALL", 2);

        AdManager.ShowRewardedAd();
    }

    /// <summary>
    /// Undoes a failure: it hides the failed canvas and clears both flags so Update resumes the
    /// timer and end checks. It also restores sound and music, resets the controlled car, and
    /// disables the button so it works only once.
    /// </summary>
    public void Watch_Video_Continue_Car()
    {
        BT_Sound();

        LVL_Failed_Can.enabled = false;
        CHK_ALERT_OPEN = 0;
        CHK_GameOver = 0;
        AudioListener.volume = 1f;
        PlayerPrefs.SetInt("CAR_SOUND", PlayerPrefs.GetInt("SOUND"));
        // MUSIC
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().PlayareaBG_Sound();
            }
        }

        // A continue with 30 s or less left tops the clock up to 60 s; more than that is kept.
        if (timeLeft <= 30)
        {
            timeLeft = 60;
        }

        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                carControllers[i].ResetCar_USER();
            }
        }

        GameObject go2 = GameObject.Find("Gear");
        if (go2)
        {
            go2.GetComponent<RCC_UIDashboardButton>().Default_Gear_On_Reset();
        }

        WatchVideo_BT.interactable = false;
        WatchVideo_BT.GetComponent<Scale_Animation>().enabled = false;
	}


    /// <summary>
    /// Reached only from BT_Next.
    /// </summary>
    void BT_RateUS_Open()
    {
        BT_Alert_Sound();
        RateUS_Can.enabled = true;
    }
    public void BT_RateUS_YES()
    {
        BT_Sound();
        RateUS_Can.enabled = false;

        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<RateUS_Share>().User_RateUS_Click();
        }
    }

    public void BT_RateUS_Later()
    {
        BT_Sound();
        RateUS_Can.enabled = false;
    }

    public void BT_RateUS_Never()
    {
        BT_Sound();
        RateUS_Can.enabled = false;
        PlayerPrefs.SetInt("RATE_CLICK", 1);
    }

    
    /// <summary>
    /// Both sound helpers do nothing when no SOUND object is in the scene.
    /// </summary>
    void BT_Sound()
    {
        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<Sound_Manager>().BT_CLICK_Sound();
        }

    }
    void BT_Alert_Sound()
    {
        GameObject go = GameObject.Find("SOUND");
        if (go)
        {
            go.GetComponent<Sound_Manager>().Alert_Open_Sound();
        }

    }
}
