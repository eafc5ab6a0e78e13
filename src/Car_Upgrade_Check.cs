using UnityEngine;

/// <summary>
/// Copies the saved upgrade values into the car controller once at spawn; later purchases apply on
/// the next spawn.
/// </summary>
public class Car_Upgrade_Check : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<RCC_CarControllerV3>().engineTorque=PlayerPrefs.GetInt("CAR_1_ENGINE");
		GetComponent<RCC_CarControllerV3>().maxspeed=PlayerPrefs.GetInt("CAR_1_SPEED");
		GetComponent<RCC_CarControllerV3>().brake=PlayerPrefs.GetInt("CAR_1_BRAKE");
		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
	}
	
	
	
	
	
	
}
