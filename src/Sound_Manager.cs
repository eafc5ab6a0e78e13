/*
 * Holds the game's audio sources on one object kept across scene loads, and other scripts call its
 * methods. Every effect plays only when the SOUND preference is 0, and play-area music starts only
 * when MUSIC is 0. Menu and play-area music are switched by volume rather than stopped.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour {

    public AudioSource BG_Sound;
    public AudioSource BT_Sound, BT_Sound_2, BT_Buy_Sound, CheckPoint_Sound, LVL_Complete, GAME_OVER, Clock;

 

    public static Sound_Manager instance = null;

    public AudioSource Playarea_BG;

    public AudioClip[] Playarea_Clip;


    void Awake()
    {
        

        // The first instance keeps its object alive through scene changes; any later copy, such as
        // one in a reloaded scene, destroys its own object so only one set of sources remains.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
       
    }


    void Start()
    {
        BG_Play();
    }
    
    void Update() 
    { 
        
    }

    /// <summary>
    /// Only adjusts volumes, with menu music at half and play-area music silent; it does not start
    /// playback.
    /// </summary>
    public void BG_Play()
    {
        BG_Sound.volume = 0.5f;
        
        Playarea_BG.volume = 0;


        
    }

    public void BG_Stop()
    {
       

        BG_Sound.volume = 0;
		
		
    }

    #region GAME_ACTION

    public void PlayareaBG_Sound()
    {
        if (PlayerPrefs.GetInt("MUSIC") == 0)
        {
            // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
            // be picked.
            int RandomplayareaClip = Random.Range(0, Playarea_Clip.Length);
            Playarea_BG.clip = Playarea_Clip[RandomplayareaClip];
            Playarea_BG.Play();
            Playarea_BG.volume = 0.20f;
        }

        // Menu music is muted even when the music preference is off.
        BG_Stop();
    }
    public void BT_CLICK_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            BT_Sound.Play();
        }
    }

    public void Alert_Open_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            BT_Sound_2.Play();
        }
    }

    public void BT_BUY_CLICK_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            BT_Buy_Sound.Play();
        }
        
    }

    public void PointCollect_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            CheckPoint_Sound.Play();
        }

    }
    public void LVL_Complete_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            LVL_Complete.Play();
        }

    }

    public void GameOver_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            GAME_OVER.Play();
        }

    }
    public void ClockAlert_Sound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            Clock.Play();
        }
    }

    #endregion
}
