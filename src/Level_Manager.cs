/*
 * On start, reads LVL_NO and enables the matching track. It then sets PlayArea's time limit and a
 * random coin reward, and picks the skybox and lighting for that level.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour 
{
	
	public Material[] Sky;
	public GameObject Dir_Light_Obj;
	public GameObject[] Car_Light_Obj;
	public GameObject[] Lvl_Track;

	// Use this for initialization
	void Start () 
	{
		LVL_Track_Enable();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void LVL_Track_Enable()
	{
	  int Level_ID=PlayerPrefs.GetInt("LVL_NO");
	  
	   // LVL_NO is 1-based, so level 1 uses Lvl_Track[0].
	   if(Lvl_Track[Level_ID-1]!=null)
	   {
		   Lvl_Track[Level_ID-1].SetActive(true);
	   }	

		
		

		if(Level_ID==1)
		{
			PlayArea.timeLeft=30f;
			// Random.Range with int arguments excludes the upper bound, so level 1 pays 250 to 299
			// coins.
			PlayArea.LVL_Coin=Random.Range(250,300);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==2)
		{
			PlayArea.timeLeft=50f;
			PlayArea.LVL_Coin=Random.Range(370,420);
			RenderSettings.skybox=Sky[1];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==3)
		{
			PlayArea.timeLeft=60f;
			PlayArea.LVL_Coin=Random.Range(450,530);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		
		
		if(Level_ID==4)
		{
			PlayArea.timeLeft=80f;
			PlayArea.LVL_Coin=Random.Range(550,620);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==5)
		{
			PlayArea.timeLeft=80f;
			PlayArea.LVL_Coin=Random.Range(650,750);
			RenderSettings.skybox=Sky[2];
			// Level 5 is the only level that turns off the directional light and turns on both car
			// lights. It leaves the ambient light unchanged.
			Dir_Light_Obj.SetActive(false);
			Car_Light_Obj[0].SetActive(true);
			Car_Light_Obj[1].SetActive(true);
		}
		if(Level_ID==6)
		{
			PlayArea.timeLeft=100f;
			PlayArea.LVL_Coin=Random.Range(800,920);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==7)
		{
			PlayArea.timeLeft=70f;
			PlayArea.LVL_Coin=Random.Range(925,1050);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==8)
		{
			PlayArea.timeLeft=120f;
			PlayArea.LVL_Coin=Random.Range(1100,1300);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==9)
		{
			PlayArea.timeLeft=140f;
			PlayArea.LVL_Coin=Random.Range(1320,1500);
			RenderSettings.skybox=Sky[1];
			RenderSettings.ambientLight=Color.gray;
		}
		
		if(Level_ID==10)
		{
			PlayArea.timeLeft=175f;
			PlayArea.LVL_Coin=Random.Range(1500,1800);
			RenderSettings.skybox=Sky[0];
			RenderSettings.ambientLight=Color.gray;
		}
	}
}
