// Stand-in for the car-physics asset's car controller and dashboard gear button: there is no
// physics here, so the car does not drive; the Player's `speed` command sets the speed that
// driving would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
    public float engineTorque;
    public float maxspeed;
    public float brake;

    /// <summary>Puts the car, stopped, at the pose of CAR_RESET_POS.</summary>
    public void ResetCar_USER()
    {
        GameObject reset_pose = GameObject.Find("CAR_RESET_POS");
        if (reset_pose)
        {
            transform.position = reset_pose.transform.position;
            transform.rotation = reset_pose.transform.rotation;
        }
        speed = 0;
    }
}

public class RCC_UIDashboardButton : MonoBehaviour
{
    public void Default_Gear_On_Reset() { Engine.Report("gear back to default"); }
}
