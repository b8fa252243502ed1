/*
 * On level 21, shakes this object and vibrates the phone on alternating frames until the device is
 * held still.
 */
using UnityEngine;

public class Level21 : MonoBehaviour {

    public static Vector3 accel;
    public bool shakeUp;
    public static bool vibration = true;

    // Update is called once per frame
    void Update()
    {
        if (ManageFunctions.level == 21)
        {
            accel.x = Input.acceleration.x;
            accel.y = Input.acceleration.y;

            // Frames alternate between +10 and -10; the return step ignores vibration, so a shake
            // that has started is undone even after vibration stops.
            if ((shakeUp == false) && (vibration == true))
            {
                transform.Translate(10, 10, 0);
                Handheld.Vibrate();
                shakeUp = true;
            }
            else if (shakeUp == true)
            {
                transform.Translate(-10, -10, 0);
                Handheld.Vibrate();
                shakeUp = false;
            }

            // Both tilt components within ±0.2 stop the shaking, for example x = 0.1 and y =
            // -0.15.
            if ((accel.x <= 0.2f) && (accel.y <= 0.2f) && (accel.x >= -0.2f) && (accel.y >= -0.2f))
            { 
                vibration = false;
            }
            else if ((accel.x > 0.2f) || (accel.y > 0.2f) || (accel.x < -0.2f) || (accel.y < -0.2f))
            {
                vibration = true;
            }
        }
    }

}
