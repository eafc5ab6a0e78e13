using UnityEngine;

/// <summary>
/// Main menu on "Main Camera": the not-enough-coins panel, the garage car's move after a purchase,
/// level start and the sound and music switches, all persisted in PlayerPrefs.
/// </summary>
public class Splash : MonoBehaviour 
{
	
	public Canvas NotEnough_Can;
	public Animation Car_Anim;

	// Use this for initialization
	void Start () 
	{
		// Sound_Manager always starts the menu music, so a music switch saved off stops it again.
		if(PlayerPrefs.GetInt("MUSIC")==1)
		{
			GameObject Sound=GameObject.Find("SOUND");
			if(Sound)
			{
				Sound.GetComponent<Sound_Manager>().BG_Stop();
			}
		}
	}
	
	public void BT_NotEnough_Open()
	{
		BT_Alert_Sound();
		NotEnough_Can.enabled=true;
	}
	
	public void BT_NotEnough_Close()
	{
		BT_Sound();
		NotEnough_Can.enabled=false;
	}
	
	public void Car_Move()
	{
		Car_Anim.Play();
	}
	
	/// <summary>
	/// Level N opens once level N-1 is completed; PlayArea raises LVL_COMPLETED.
	/// </summary>
	public void BT_Level(int Level_ID)
	{
		BT_Sound();
		
		if(Level_ID<=PlayerPrefs.GetInt("LVL_COMPLETED")+1)
		{
			PlayerPrefs.SetInt("LVL_NO",Level_ID);
			Application.LoadLevel("Loading");
		}
	}
	
	/// <summary>
	/// SOUND and MUSIC are 0 for on and 1 for off, as Sound_Manager reads them.
	/// </summary>
	public void BT_Sound_OnOff()
	{
		BT_Sound();
		PlayerPrefs.SetInt("SOUND",PlayerPrefs.GetInt("SOUND")==0 ? 1 : 0);
	}
	
	public void BT_Music_OnOff()
	{
		BT_Sound();
		
		GameObject Sound=GameObject.Find("SOUND");
		if(PlayerPrefs.GetInt("MUSIC")==0)
		{
			PlayerPrefs.SetInt("MUSIC",1);
			if(Sound)
			{
				Sound.GetComponent<Sound_Manager>().BG_Stop();
			}
		}
		else
		{
			PlayerPrefs.SetInt("MUSIC",0);
			if(Sound)
			{
				Sound.GetComponent<Sound_Manager>().BG_Play();
			}
		}
	}
	
	void BT_Sound()
	{
		GameObject Sound=GameObject.Find("SOUND");
		if(Sound)
		{
			Sound.GetComponent<Sound_Manager>().BT_CLICK_Sound();
		}
	}
	
	void BT_Alert_Sound()
	{
		GameObject Sound=GameObject.Find("SOUND");
		if(Sound)
		{
			Sound.GetComponent<Sound_Manager>().Alert_Open_Sound();
		}
	}
}
