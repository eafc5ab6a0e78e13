/*
 * Moves this object along local Y between its starting height and a point value away, switching
 * target every three seconds.
 */
using UnityEngine;
using System.Collections;

public class Move_Pole : MonoBehaviour
{
    float st, end;
    public float value;
    public bool up;
    bool Move = true;
    public bool down = true;

    void Start () 
    {
        st = transform.localPosition.y;
        // down is checked first and defaults to true; if both flags are false, end keeps its
        // default of 0.
        if (down)
        {
            end = transform.localPosition.y - value;
        }
        else if (up)
        {
            end = transform.localPosition.y + value;
        }
        StartCoroutine(Delay_Move());
	}

	void Update () 
    {
        if (Move)
        {

            // Each frame covers 0.9% of the remaining distance, so the motion eases in and never
            // quite reaches the target.
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, st, transform.localPosition.z), 0.009f);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, end, transform.localPosition.z), 0.009f);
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
