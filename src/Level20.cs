/*
 * Sets a shared flag and relabels the continue text once the device lies face down.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level20 : MonoBehaviour {

    public static bool facingDown;
    public GameObject continueButtonText20;

    void Update()
    {

        if (Input.deviceOrientation == DeviceOrientation.FaceDown)
        {
            facingDown = true;
            continueButtonText20.GetComponent<Text>().text = "CONTINUE";
        }
    }
}
