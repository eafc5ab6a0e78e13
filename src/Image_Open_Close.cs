using UnityEngine;
using UnityEngine.UI;

public class Image_Open_Close : MonoBehaviour 
{

	public bool RAW_IMG=true;
	public bool TXT=false;
	

	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Alpha cycles 0 to 1 and back every 2 seconds.
		float Alpha=Mathf.PingPong(Time.time*1.0f,1.0f);
		
		if(RAW_IMG)
		{
			// Color takes 0..1 components, so 255 is clamped to full white.
			GetComponent<RawImage>().color=new Color(255,255,255,Alpha);
		}
		
		else if(TXT)
		{
			GetComponent<Text>().color=new Color(255,0,0,Alpha);
		}

	}
}
