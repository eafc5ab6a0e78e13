using UnityEngine;

/// <summary>
/// Pulses a button's scale between 1 and 1.2 while enabled; disabled, the button stays still.
/// </summary>
public class Scale_Animation : MonoBehaviour 
{
	
	// Update is called once per frame
	void Update () 
	{
		float Scale=1+Mathf.PingPong(Time.time*0.5f,0.2f);
		transform.localScale=new Vector3(Scale,Scale,Scale);
	}
}
