using UnityEngine;

public class Rotation_Obj : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 0.2 degrees about Y each frame, so the speed follows frame rate.
        transform.Rotate(0,0.2f,0);
	}
}
