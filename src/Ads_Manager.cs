using UnityEngine;
using EasyMobile;

/// <summary>
/// On "SOUND", so it lives through scene loads: grants a watched rewarded ad by the
/// WATCH_VIDEO_CALL that its button stored: 1 free coins, 2 continue, 3 double cash.
/// </summary>
public class Ads_Manager : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		AdManager.RewardedAdCompleted+=Rewarded_Ad_Completed;
	}
	
	void OnDestroy () 
	{
		AdManager.RewardedAdCompleted-=Rewarded_Ad_Completed;
	}
	
	void Rewarded_Ad_Completed()
	{
		int Video_Call=(int)PlayerPrefs.GetFloat("WATCH_VIDEO_CALL");
		
		if(Video_Call==1)
		{
			PlayerPrefs.SetInt("CURRENT_GOLD",PlayerPrefs.GetInt("CURRENT_GOLD")+500);
		}
		
		// Continue and double cash are the level's own, on the object "PlayArea".
		GameObject GM=GameObject.Find("PlayArea");
		if(GM && Video_Call==2)
		{
			GM.GetComponent<PlayArea>().Watch_Video_Continue_Car();
		}
		
		if(GM && Video_Call==3)
		{
			GM.GetComponent<PlayArea>().BT_DoubleCash();
		}
	}
}
