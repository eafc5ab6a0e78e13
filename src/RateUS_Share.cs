using UnityEngine;

/// <summary>
/// On "SOUND": the rate prompt's Yes opens the store page and remembers that the player rated.
/// </summary>
public class RateUS_Share : MonoBehaviour 
{
	
	public string Rate_URL;

	public void User_RateUS_Click()
	{
		Application.OpenURL(Rate_URL);
		// RATE_CLICK 1 stops PlayArea.BT_Next from opening the prompt again.
		PlayerPrefs.SetInt("RATE_CLICK",1);
	}
}
