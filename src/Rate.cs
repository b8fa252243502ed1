using UnityEngine;
using System.Collections;

using UnityEngine.UI;

/// <summary>
/// Rating prompt buttons. Each one plays its own click sound and then changes the prompt's first
/// child Text.
/// </summary>
public class Rate : MonoBehaviour
{
    public GameObject rateCanvas;

    /// <summary>
    /// Links.
    /// </summary>
    private string Android_Rate_URL = "https://play.google.com/store/apps/details?id=com.brarania.DarknessEscape";

    /// <summary>
    /// When player rates the game.
    /// </summary>
    public void RateNow()
    {
        GetComponent<AudioSource>().Play();
        Application.OpenURL(Android_Rate_URL);
        // GetComponentInChildren returns the first Text found, which also searches this object
        // itself.
        GetComponentInChildren<Text>().text = "Thank you!";
    }

    /// <summary>
    /// When player does not want to rate the game.
    /// </summary>
    public void RemindMeLater()
    {
        GetComponent<AudioSource>().Play();
        GetComponentInChildren<Text>().text = "You should know by now...";
    }

    public void RateContinue()
    {
        GetComponent<AudioSource>().Play();
        StartCoroutine(CanvasOff());
    }

    private IEnumerator CanvasOff()
    {
        // The half-second delay lets the click sound play before the canvas is hidden.
        yield return new WaitForSeconds(.5f);
        rateCanvas.SetActive(false);
    }
}
