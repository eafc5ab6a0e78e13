/*
 * Shows a timed loading bar while a scene loads in the background. Start chooses the scene and
 * holds back its activation, and a coroutine that restarts itself adds one to counter per wait.
 * Update draws counter as text and fill, and the scene is let in when counter reaches 99.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EasyMobile;

public class Loading_Script : MonoBehaviour
{
    AsyncOperation async;
    public Image Fill_Bar;
    float counter = 0;
    public Text Count_TXT;

	void Start () 
    {
        Time.timeScale = 1;


        // MUSIC
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            AudioListener.volume = 1f;
            GameObject go = GameObject.Find("SOUND");
            if (go)
            {
                go.GetComponent<Sound_Manager>().BG_Play();
            }
        }


        // The coroutine waits before it touches async, so the assignment below has already
        // happened by its first check.
        StartCoroutine(LoadNewScene());

       

        if (PlayerPrefs.GetInt("CHK_HOME") == 1)
        {
            async = Application.LoadLevelAsync("Splash");

            AdManager.ShowBannerAd(BannerAdPosition.Bottom, BannerAdSize.Banner);
        }
        else
        {
            async = Application.LoadLevelAsync("PlayArea_Final");

            if (AdManager.IsShowingBannerAd())
            {
                AdManager.HideBannerAd();
            }
        }
        PlayerPrefs.SetInt("CHK_HOME", 0);

        // Holding activation makes the scene switch depend on counter rather than on real load
        // progress.
        async.allowSceneActivation = false;
	}


      void Update()
      {
          Count_TXT.text = "LOADING...            " + counter + "%";
          Fill_Bar.fillAmount = counter / 100;
      }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(0.003f);
        counter++;

        if (counter >= 99)
        {
            async.allowSceneActivation = true;
            StopCoroutine(LoadNewScene());
        }
        else
        {
            StartCoroutine(LoadNewScene());
        }

    }

}
