/*
 * Flips the continue label upside down once the screen turns from its starting landscape side to
 * the opposite one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4 : MonoBehaviour {

    int startOrientation = 0;
    /// <summary>
    /// Keeps its last landscape value through portrait frames and stays 0 until the first landscape
    /// frame.
    /// </summary>
    int currentOrientation;
    public static bool rotated;
    public GameObject continueButtonText4;

    /// <summary>
    /// The starting landscape side is recorded once. If the screen is not in landscape,
    /// startOrientation stays 0 and the label never flips.
    /// </summary>
    void Start()
    {
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            startOrientation = 1;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            startOrientation = 2;
        }
    }

    void Update () {

        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            currentOrientation = 1;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            currentOrientation = 2;
        } 

        // A start of 1 with a current of 2, or a start of 2 with a current of 1, gives one
        // 180-degree turn; rotated is static and nothing here clears it, so no other instance
        // turns its label afterward.
        if ((startOrientation == 1) && (currentOrientation == 2) && (!rotated))
        {
            continueButtonText4.GetComponent<RectTransform>().Rotate(0f, 0f, 180f);
            rotated = true;
        }
        else if ((startOrientation == 2) && (currentOrientation == 1) && (!rotated))
        {
            continueButtonText4.GetComponent<RectTransform>().Rotate(0f, 0f, 180f);
            rotated = true;
        }
    } 
}
