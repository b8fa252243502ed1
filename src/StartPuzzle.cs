/*
 * Drops the start button once the device is shaken: one accelerometer reading with a squared
 * magnitude of at least 5 (about 2.24 g) latches dropping for good. From then on, each physics
 * step moves the button down 5 units until y is 1 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPuzzle : MonoBehaviour
{

    private bool dropping = false;
    public Button startButton;
    private Vector3 startButtonPosition;
    Vector3 accelerationDir;
    void Start()
    {
        startButtonPosition = startButton.GetComponent<RectTransform>().anchoredPosition;

    }
    void FixedUpdate()
    {
        accelerationDir = Input.acceleration;
        Debug.Log(startButtonPosition);
        if (accelerationDir.sqrMagnitude >= 5)
        {
            dropping = true;
        }
        // For example, a start y of 300 stops at 0 after 60 steps; a y that is not a multiple of 5
        // can stop slightly below 1.
        if (dropping == true && startButtonPosition.y > 1)
        {
            startButtonPosition += new Vector3(0, -5, 0);
            startButton.GetComponent<RectTransform>().anchoredPosition = startButtonPosition;
            Debug.Log(startButtonPosition.y);
        }
    }

}
