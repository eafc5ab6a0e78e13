/*
 * Reveals checkpoints one at a time in array order, driven by the static CollectPoint counter that
 * CheckPoint_Collect increments. Once all are collected it sets PlayArea.CHK_LEVEL_Complete.
 */
using UnityEngine;

public class CheckPoint_Sequence : MonoBehaviour 
{
	public static int CollectPoint=0;
	public static int Total_CheckPoint;
	public GameObject[] CheckPOINT;

	// Use this for initialization
	void Start () 
	{
		CollectPoint=0;
		Total_CheckPoint=CheckPOINT.Length;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CollectPoint<CheckPOINT.Length)
		{
			if(CheckPOINT[CollectPoint]!=null)
			{
				CheckPOINT[CollectPoint].SetActive(true);	
			}				
		}   
		else if((PlayArea.CHK_LEVEL_Complete==0) && (CollectPoint>=CheckPOINT.Length)) 
		{
			PlayArea.CHK_LEVEL_Complete=1; 
		}
	}

}
