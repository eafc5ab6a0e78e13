/*
 * Swings this object on its local X axis and reverses every three seconds, driven by a coroutine
 * that flips Move and restarts itself; each step is value degrees per frame.
 */
using UnityEngine;
using System.Collections;

public class Move_Hammer : MonoBehaviour
{
    float st, end;
    public float value;
    public bool up;
    bool Move = true;
    public bool down = true;

    void Start()
    {
        
        st = 90;
        end = 270;

        StartCoroutine(Delay_Move());
    }
    void Update()
    {
        Debug.Log("..." + transform.localEulerAngles.x);
        if (Move)
        {
            // Local Euler angles run 0 to 360, so turning by -value below 80 carries on until the
            // angle wraps past 0 to above 80.
            if (transform.localEulerAngles.x <= 80)
            {
                transform.Rotate(-value, 0, 0);
            }
        }
        else
        {
            // The return swing steps by value each frame until the angle lands between 260 and end
            // (270).
            if (transform.localEulerAngles.x <= end && transform.localEulerAngles.x >= 260)
            {
            }
            else
            {
                transform.Rotate(value, 0, 0);
            }
        }
        

    }


    IEnumerator Delay_Move()
    {
        yield return new WaitForSeconds(3f);
        Move = false;
        yield return new WaitForSeconds(3f);
        Move = true;
        StartCoroutine(Delay_Move());
    }

}
