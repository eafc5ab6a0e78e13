/*
 * Marks the level complete once each of the four wheel tags has touched this object, by collision
 * or by trigger, in any order and at any time.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LVL_Complete_CHK : MonoBehaviour 
{
	bool FL;
	bool FR;
	bool RL;
	bool RR;
	
	// Use this for initialization
	void Start () 
	{
		FL = false;
		FR = false;
		RL = false;
		RR = false;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (FL && FR && RL && RR == true)
		{
		   // Clearing RR stops the completion from repeating every frame. FL, FR and RL stay set,
		   // so a single further RR contact sets the flag again.
		   RR = false;
		   PlayArea.CHK_LEVEL_Complete = 1;
		   Debug.Log("Level... Completed....");
		}
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.CompareTag ("FL_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_1");
			FL= true;
		}
		
		if (other.gameObject.CompareTag ("FR_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_2");
			FR = true;
		}
		
		if (other.gameObject.CompareTag ("RL_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_3");
			RL = true;
		}
		
		if (other.gameObject.CompareTag ("RR_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_4");
			RR = true;
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("FL_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_1");
			FL= true;
		}
		
		if (other.gameObject.CompareTag ("FR_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_2");
			FR = true;
		}
		
		if (other.gameObject.CompareTag ("RL_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_3");
			RL = true;
		}
		
		if (other.gameObject.CompareTag ("RR_WHEEL")) 
		{
			Debug.Log ("Trigger_Enter_4");
			RR = true;
		}
	}
}
