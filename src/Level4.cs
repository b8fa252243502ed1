using UnityEngine;
using UnityEngine.UI;

public class Level4 : MonoBehaviour {

    int orientation = 0;
    int orient;
    public static bool rotated;
    public GameObject continueButtonText4;

    /// <summary>
    /// The starting landscape side is recorded once. If the screen is not in landscape, orientation
    /// stays 0 and the label never flips.
    /// </summary>
    void Start()
    {
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            orientation = 1;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            orientation = 2;
        }
    }

    void Update () {

        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            orient = 1;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            orient = 2;
        } 

        // rotated is static, so the flip happens once and stays done across Level4 instances.
        if ((orientation == 1) && (orient == 2) && (!rotated))
        {
            continueButtonText4.GetComponent<RectTransform>().Rotate(0f, 0f, 180f);
            rotated = true;
        }
        else if ((orientation == 2) && (orient == 1) && (!rotated))
        {
            continueButtonText4.GetComponent<RectTransform>().Rotate(0f, 0f, 180f);
            rotated = true;
        }
    } 
}
