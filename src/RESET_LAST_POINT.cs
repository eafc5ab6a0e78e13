/*
 * Any collider entering this trigger moves the CAR_RESET_POS object to this object's position and
 * rotation and sets Col_Enter.
 */
using UnityEngine;

public class RESET_LAST_POINT : MonoBehaviour {

    public bool Col_Enter;

	void Start () 
    {
	
	}


	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        Col_Enter = true;
        GameObject go = GameObject.Find("CAR_RESET_POS");
        if (go)
        {
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
        }
    }
}
