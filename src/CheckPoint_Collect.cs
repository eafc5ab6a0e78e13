/*
 * When a collider tagged as a wheel or the car body enters this trigger, the checkpoint removes
 * itself, advances the shared CheckPoint_Sequence.CollectPoint counter and plays the collect
 * sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckPoint_Collect : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.CompareTag("FL_WHEEL") || other.gameObject.CompareTag("FR_WHEEL") || 
		other.gameObject.CompareTag("RL_WHEEL") || other.gameObject.CompareTag("RR_WHEEL")
		|| other.gameObject.CompareTag("CAR_BODY"))
		{
			// Destroy takes effect at the end of the frame, so the lines below still run.
			Destroy(this.gameObject);
			CheckPoint_Sequence.CollectPoint++;
			
			GameObject Sound=GameObject.Find("SOUND");
			if(Sound)
			{
				Sound.GetComponent<Sound_Manager>().PointCollect_Sound();
			}
		}
		
	}
	
	
	
}
