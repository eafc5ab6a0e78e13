/*
 * Spins this object about Z by Value degrees per frame while timeScale is exactly 1; Left takes
 * precedence over right, and with neither set it stays still.
 */
using UnityEngine;

public class Rotate_OBJ : MonoBehaviour
{
    public bool right;
    public bool Left = true;
    public float Value = 0.1f;

    void Start () 
    {
	}

	void Update () 
    {
        if (Time.timeScale == 1)
        {
            if (Left)
            {
                transform.Rotate(0, 0, Value);
            }
            else if (right)
            {
                transform.Rotate(0, 0, -Value);
            }
        }
	}
}
