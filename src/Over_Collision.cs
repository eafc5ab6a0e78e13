/*
 * Sets the shared PlayArea.CHK_GameOver flag when a car wheel or body, recognised by its tag, hits
 * or enters this object; PlayArea.Update then runs the failure sequence.
 */
using UnityEngine;

public class Over_Collision : MonoBehaviour
{
	void Start () 
    {
	}

	void Update () 
    {
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL") || other.gameObject.CompareTag("FR_WHEEL") || other.gameObject.CompareTag("RL_WHEEL") || other.gameObject.CompareTag("RR_WHEEL") ||
            other.gameObject.CompareTag("CAR_BODY"))
        {
            PlayArea.CHK_GameOver = 1;
        }
    }

    /// <summary>
    /// Same check for trigger colliders, so the object ends the run whether or not its collider is
    /// a trigger.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("FL_WHEEL") || other.gameObject.CompareTag("FR_WHEEL") || other.gameObject.CompareTag("RL_WHEEL") || other.gameObject.CompareTag("RR_WHEEL") ||
            other.gameObject.CompareTag("CAR_BODY"))
        {
            PlayArea.CHK_GameOver = 1;
        }
    }
}
