/*
 * Runs a car upgrade shop whose state lives entirely in PlayerPrefs. On first launch it seeds
 * default stats, upgrade ranges, owned colours and the control scheme. Every frame it redraws
 * prices, progress bars, gold and button states from those keys. Button handlers spend
 * CURRENT_GOLD to raise engine, speed or brake by one slot (up to 10) or to unlock colours 2–6,
 * and call the Splash component on "Main Camera" to move the car or open a not-enough-gold panel.
 * Car_Upgrade_Check copies the stored CAR_1_ENGINE, CAR_1_SPEED and CAR_1_BRAKE values into the
 * car controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CAR_UPGRADE : MonoBehaviour 
{
	
	/// <summary>
	/// Index 0 is engine, 1 speed and 2 brake, here and in Fill_Value, BUY_TXT_Value and
	/// Upgrade_BT.
	/// </summary>
	public Image[] Fill_Bar;
	public Text[] Fill_Value;
	public Text[] BUY_TXT_Value;
	
	/// <summary>
	/// One entry per colour 1–6; Update hides an entry once that colour is owned.
	/// </summary>
	public GameObject[] ColorPrice_Value;
	
	public Text Coin_TXT;
	public Text Coin_TXT2;
	
	/// <summary>
	/// Current upgrade prices, recomputed every frame in Update; the buy handlers charge whatever
	/// value Update last computed.
	/// </summary>
	private float Engine_Val;
	private float Speed_Val;
	private float Brake_Val;
	
	public RawImage Control_BT;
	public RawImage Control_BT2;
	
	/// <summary>
	/// Three textures, indexed by CONTROL_NO minus 1.
	/// </summary>
	public Texture[] Control_IMG;
	public Button FreeCoin_BT;
	
	public Button[] Upgrade_BT;
	
	/// <summary>
	/// Per-slot price steps; Start overwrites these with 20, 25 and 30 before any price is
	/// computed.
	/// </summary>
	private float Price_engine=25f;
	private float Price_speed=25f;
	private float Price_brake=25f;

	// Use this for initialization
	void Start () 
	{
		Price_engine=20f;
		Price_speed=25f;
		Price_brake=30f;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only until
		// FIRST_TIME_VALUES is written as 100 at its end.
		if(PlayerPrefs.GetInt("FIRST_TIME_VALUES")==0)
		{
			
			     //.....CAR.......1....SET....DEFAULT COLOUR.....//
			
			PlayerPrefs.SetInt("CAR_1_ENGINE",4000);
		    PlayerPrefs.SetInt("CAR_1_ENGINE_MIN",4000);
			PlayerPrefs.SetInt("CAR_1_ENGINE_MAX",6000);
			PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT",0);
			
			PlayerPrefs.SetInt("CAR_1_SPEED",160);
		    PlayerPrefs.SetInt("CAR_1_SPEED_MIN",160);
			PlayerPrefs.SetInt("CAR_1_SPEED_MAX",250);
			PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT",0);
			
			PlayerPrefs.SetInt("CAR_1_BRAKE",3000);
		    PlayerPrefs.SetInt("CAR_1_BRAKE_MIN",3000);
			PlayerPrefs.SetInt("CAR_1_BRAKE_MAX",9000);
			PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT",0);
			
			// Colour 1 is owned from the start and the other five are locked.
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1",1);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6",0);
			
			PlayerPrefs.SetInt("CAR_COLOR",1);
			
			PlayerPrefs.SetInt("CONTROL_NO",3);
			
			PlayerPrefs.SetInt("FIRST_TIME_VALUES",100);
		}
		
		// Re-applies the saved scheme: ChangeController(n-1) writes the same number back and sets
		// both button textures.
		int Control_ID=PlayerPrefs.GetInt("CONTROL_NO");
		ChangeController(Control_ID-1);
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Price is base plus step times slot; for example, engine slot 3 gives 220+20*3 = 280,
		// speed is 250+25*slot and brake is 230+30*slot.
		Engine_Val=220+Price_engine*PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT");
		Speed_Val=250+Price_speed*PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT");
		Brake_Val=230+Price_brake*PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT");

		BUY_TXT_Value[0].text=""+Engine_Val + " $";
		BUY_TXT_Value[1].text=""+Speed_Val+ " $";
		BUY_TXT_Value[2].text=""+Brake_Val+ " $";

		// Slot 0–10 maps to a fill of 0–1, and the label reads like "4/10".
		Fill_Bar[0].fillAmount=(PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT"))/10;
		Fill_Value[0].text=""+PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")+"/10";
		
		Fill_Bar[1].fillAmount=(PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT"))/10;
		Fill_Value[1].text=""+PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")+"/10";
		
		Fill_Bar[2].fillAmount=(PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT"))/10;
		Fill_Value[2].text=""+PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")+"/10";
		
		Coin_TXT.text=""+PlayerPrefs.GetInt("CURRENT_GOLD");
		Coin_TXT2.text=""+PlayerPrefs.GetInt("CURRENT_GOLD");
		
		// Owned colours lose their price tag; Reset_Upgrade is what shows the tags again.
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_1")==1)
		{
			ColorPrice_Value[0].SetActive(false);	
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2")==1)
		{
			ColorPrice_Value[1].SetActive(false);	
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3")==1)
		{
			ColorPrice_Value[2].SetActive(false);	
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4")==1)
		{
			ColorPrice_Value[3].SetActive(false);	
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5")==1)
		{
			ColorPrice_Value[4].SetActive(false);	
		}
		
		if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6")==1)
		{
			ColorPrice_Value[5].SetActive(false);	
		}

		// Upgrade buttons lock at slot 10, which matches the cap checked in the buy handlers.
		if(PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")>=10)
		{
		   Upgrade_BT[0].interactable=false;
		}
		else
		{
			Upgrade_BT[0].interactable=true;	
		}
		
		if(PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")>=10)
		{
		   Upgrade_BT[1].interactable=false;
		}
		else
		{
			Upgrade_BT[1].interactable=true;	
		} 
		
		if(PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")>=10)
		{
		   Upgrade_BT[2].interactable=false;
		}
		else
		{
			Upgrade_BT[2].interactable=true;	
		}
		
		// The free-coin button is interactable only while a rewarded ad is ready.
		if(EasyMobile.AdManager.IsRewardedAdReady())
		{
			FreeCoin_BT.interactable=true;
			
		}
		else
		{
			FreeCoin_BT.interactable=false;
		}

	}

	public void BT_FreeCoin()
	{
		PlayerPrefs.SetFloat("WATCH_VIDEO_CALL",1);
		EasyMobile.AdManager.ShowRewardedAd();
	}
	


	IEnumerator Coin_WaitDelay()
	{
		FreeCoin_BT.interactable=false;
		yield return new WaitForSeconds(2.5f);
		FreeCoin_BT.interactable=true;
		
	}
	
	/// <summary>
	/// Charges Engine_Val, truncated to int. On success it raises the stat, adds one slot, plays
	/// the buy sound and calls Splash.Car_Move. If gold is short below slot 10, the not-enough
	/// panel opens. At slot 10 only the click sound plays.
	/// </summary>
	public void BT_Upgrade_Engine()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=Engine_Val) && (PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")<10))
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-(int)Engine_Val);
			// Integer step of (MAX−MIN)/10: (6000−4000)/10 = 200, so ten buys take 4000 to 6000.
			// After Reset_Upgrade the step is (6000−3000)/10 = 300.
			PlayerPrefs.SetInt("CAR_1_ENGINE",PlayerPrefs.GetInt("CAR_1_ENGINE")+(PlayerPrefs.GetInt("CAR_1_ENGINE_MAX")-PlayerPrefs.GetInt("CAR_1_ENGINE_MIN"))/10);
			PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT",PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")+1);
			Debug.Log("Engine....."+PlayerPrefs.GetInt("CAR_1_ENGINE"));
			BT_BuySound();
			
			GameObject GM=GameObject.Find("Main Camera");
			if(GM)
			{
				GM.GetComponent<Splash>().Car_Move();
			}	
		}
		else
		{
			if(PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT")<10)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
			
	}
	
	
	/// <summary>
	/// Same flow as the engine upgrade, using the speed keys and Speed_Val.
	/// </summary>
	public void BT_Upgrade_Speed()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=Speed_Val) && (PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")<10))
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-(int)Speed_Val);
			// Step is (250−160)/10 = 9, so ten buys reach 250. After Reset_Upgrade it is
			// (250−100)/10 = 15.
			PlayerPrefs.SetInt("CAR_1_SPEED",PlayerPrefs.GetInt("CAR_1_SPEED")+(PlayerPrefs.GetInt("CAR_1_SPEED_MAX")-PlayerPrefs.GetInt("CAR_1_SPEED_MIN"))/10);
			PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT",PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")+1);
			Debug.Log("Speed....."+PlayerPrefs.GetInt("CAR_1_SPEED"));	
			BT_BuySound();
			
			GameObject GM=GameObject.Find("Main Camera");
			if(GM)
			{
				GM.GetComponent<Splash>().Car_Move();
			}	
		}
		else
		{
			if(PlayerPrefs.GetFloat("CAR_1_SPEED_SLOT")<10)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
			
	}
	
	/// <summary>
	/// Same flow as the engine upgrade, using the brake keys and Brake_Val.
	/// </summary>
	public void BT_Upgrade_Brake()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=Brake_Val) && (PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")<10))
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-(int)Brake_Val);
			// Step is (9000−3000)/10 = 600, or (9000−2500)/10 = 650 after Reset_Upgrade.
			PlayerPrefs.SetInt("CAR_1_BRAKE",PlayerPrefs.GetInt("CAR_1_BRAKE")+(PlayerPrefs.GetInt("CAR_1_BRAKE_MAX")-PlayerPrefs.GetInt("CAR_1_BRAKE_MIN"))/10);
			PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT",PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")+1);
			Debug.Log("Brake....."+PlayerPrefs.GetInt("CAR_1_BRAKE"));	
			BT_BuySound();
			
			GameObject GM=GameObject.Find("Main Camera");
			if(GM)
			{
				GM.GetComponent<Splash>().Car_Move();
			}	
		}
		else
		{
			if(PlayerPrefs.GetFloat("CAR_1_BRAKE_SLOT")<10)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
			
	}

	
	
	/// <summary>
	/// Colour 1 is free: it is marked owned with no gold check.
	/// </summary>
	public void BT_Color_1()
	{
		BT_Sound();
		
		PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1",1);
		
	}
	
	/// <summary>
	/// Colours 2–6 cost 250, 500, 750, 1000 and 1250. Tapping an owned colour only plays the click,
	/// and short gold on a locked colour opens the not-enough panel.
	/// </summary>
	public void BT_Color_2()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=250) && (PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2")==0))
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-250);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2",1);
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2")==0)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
	}
	
	public void BT_Color_3()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=500) && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3")==0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-500);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3",1);
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3")==0)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
	}
	
	public void BT_Color_4()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=750) && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4")==0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-750);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4",1);
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_4")==0)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
	}
	
	public void BT_Color_5()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=1000) && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5")==0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-1000);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5",1);
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_5")==0)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
	}
	
	public void BT_Color_6()
	{
		BT_Sound();
		
		if((PlayerPrefs.GetInt("CURRENT_GOLD")>=1250) && PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6")==0)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")-1250);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6",1);
			BT_BuySound();
		}
		else
		{
			if(PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6")==0)
			{
				GameObject GM=GameObject.Find("Main Camera");
				if(GM)
				{
					GM.GetComponent<Splash>().BT_NotEnough_Open();
				}	
			}
		}
	}
	
	/// <summary>
	/// Rewrites every upgrade key with lower bases than the first-run seed (engine 3000, speed 100,
	/// brake 2500) and zeroes the slots, so the next Update shows base prices again. CURRENT_GOLD,
	/// CONTROL_NO and FIRST_TIME_VALUES are left untouched.
	/// </summary>
	public void Reset_Upgrade()
	{
		     //.....CAR.......1....SET....DEFAULT COLOUR.....//
			
			PlayerPrefs.SetInt("CAR_1_ENGINE",3000);
		    PlayerPrefs.SetInt("CAR_1_ENGINE_MIN",3000);
			PlayerPrefs.SetInt("CAR_1_ENGINE_MAX",6000);
			PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT",0);
			
			PlayerPrefs.SetInt("CAR_1_SPEED",100);
		    PlayerPrefs.SetInt("CAR_1_SPEED_MIN",100);
			PlayerPrefs.SetInt("CAR_1_SPEED_MAX",250);
			PlayerPrefs.SetFloat("CAR_1_SPEED_SLOT",0);
			
			PlayerPrefs.SetInt("CAR_1_BRAKE",2500);
		    PlayerPrefs.SetInt("CAR_1_BRAKE_MIN",2500);
			PlayerPrefs.SetInt("CAR_1_BRAKE_MAX",9000);
			PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT",0);
			
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_1",1);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_2",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_3",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_4",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_5",0);
			PlayerPrefs.SetInt("CAR_1_COLOR_TEXTURE_6",0);
			
			PlayerPrefs.SetInt("CAR_COLOR",1);

			// Entry 0 is left hidden because colour 1 is set owned again just above.
			ColorPrice_Value[1].SetActive(true);
			ColorPrice_Value[2].SetActive(true);
			ColorPrice_Value[3].SetActive(true);
			ColorPrice_Value[4].SetActive(true);
			ColorPrice_Value[5].SetActive(true);
	}
	
	/// <summary>
	/// Cycles CONTROL_NO 1→2→3→1; any other stored value goes to 1.
	/// </summary>
	public void Controll_Click()
	{
		BT_Sound();
		if(PlayerPrefs.GetInt("CONTROL_NO")==1)
		{
		   ChangeController(1);	
		}
		 else if(PlayerPrefs.GetInt("CONTROL_NO")==2)
		{
		   ChangeController(2);	
		}
		else
		{
			 ChangeController(0);
		}
		
	}
	
	/// <summary>
	/// Index 0–2 stores CONTROL_NO as index+1 and sets both button textures; any other index
	/// changes nothing.
	/// </summary>
	void ChangeController(int index)
	{
		switch(index)
		{
		   case 0:
		       PlayerPrefs.SetInt("CONTROL_NO",1);
		       Control_BT.texture=Control_IMG[0];
		       Control_BT2.texture=Control_IMG[0];
		       break;
		   case 1:
		       PlayerPrefs.SetInt("CONTROL_NO",2);
		       Control_BT.texture=Control_IMG[1];
		       Control_BT2.texture=Control_IMG[1];
		       break;	 
		    case 2:
		       PlayerPrefs.SetInt("CONTROL_NO",3);
		       Control_BT.texture=Control_IMG[2];
		       Control_BT2.texture=Control_IMG[2];
		       break;	    
		}
		
	}
	
	/// <summary>
	/// Each sound helper looks up "SOUND" on every call and skips playback when that object is
	/// absent.
	/// </summary>
	void BT_Sound()
	{
		GameObject Sound=GameObject.Find("SOUND");
		if(Sound)
		{
			Sound.GetComponent<Sound_Manager>().BT_CLICK_Sound();
		}
	}
	
	void BT_BuySound()
	{
		GameObject Sound=GameObject.Find("SOUND");
		if(Sound)
		{
			Sound.GetComponent<Sound_Manager>().BT_BUY_CLICK_Sound();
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
