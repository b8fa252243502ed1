/*
 * Drives the hint flow: a hint button opens a canvas offering an ad, and accepting it starts the
 * ad while a coroutine writes a per-level hint into hintText two seconds later. On level 3 the
 * same button instead toggles a light object together with another button. Each handler plays this
 * object's AudioSource as click feedback. Each handler except ShowAdCanvas's first three branches
 * zeroes ManageFunctions.level11Timer when ManageFunctions.level11Time is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class PlayAd : MonoBehaviour
{

    public Text hintText;
    public GameObject hintCanvas;
    public GameObject lightLevel3;
    public Button buttonLevel3;
    public GameObject hintButton;

    public void ShowAdCanvas()
    {
        GetComponent<AudioSource>().Play();
        // Level 3 is excluded so its light toggle works even when no ad is ready; on other levels
        // an unready ad only changes the text, and the canvas stays closed.
        if (!Advertisement.IsReady() && ManageFunctions.level != 3)
        {
            hintText.text = "Ad is not ready.";
        }
        else if (ManageFunctions.level == 3 && !lightLevel3.activeInHierarchy)
        {
            lightLevel3.SetActive(true);
            buttonLevel3.interactable = true;
        }
        else if(ManageFunctions.level == 3 && lightLevel3.activeInHierarchy)
        {
            lightLevel3.SetActive(false);
            buttonLevel3.interactable = false;
        }
        else
        {
            hintCanvas.SetActive(true);
            if (ManageFunctions.level11Time)
            {
                ManageFunctions.level11Timer = 0f;
            }
        }
    }

    public void YesShowAd()
    {
        GetComponent<AudioSource>().Play();
        // The coroutine starts before Advertisement.Show, so the canvas closes at once and the
        // two-second wait begins when the ad is requested.
        StartCoroutine(ShowLater());
        Advertisement.Show();
        if (ManageFunctions.level11Time)
        {
            ManageFunctions.level11Timer = 0f;
        }
    }
    public void NoAd()
    {
        GetComponent<AudioSource>().Play();
        // Declining only closes the canvas; hintText keeps whatever it showed before.
        hintCanvas.SetActive(false);
        if (ManageFunctions.level11Time)
        {
            ManageFunctions.level11Timer = 0f;
        }
    }

    /// <summary>
    /// Hides the canvas at once, then after two seconds sets hintText from ManageFunctions.level.
    /// Levels 0 through 22 each have a text, and any other level leaves hintText unchanged.
    /// </summary>
    private IEnumerator ShowLater()
    {
        hintCanvas.SetActive(false);
        // The wait uses scaled time, so a Time.timeScale of 0 would hold the hint back.
        yield return new WaitForSeconds(2f);

        if(ManageFunctions.level == 0)
        {
            hintText.text = "Shake it.";
        }
        else if(ManageFunctions.level == 1)
        {
            hintText.text = "Something is invisible.";
        }
        else if(ManageFunctions.level == 2)
        {
            hintText.text = "Multi-touch.";
        }
        else if (ManageFunctions.level == 3)
        {
            hintText.text = "Maybe turn on the light?";
        }
        else if(ManageFunctions.level == 4)
        {
            hintText.text = "Turn it upside down.";
        }
        else if(ManageFunctions.level == 5)
        {
            hintText.text = "At what level are you?";
        }
        else if(ManageFunctions.level == 6)
        {
            hintText.text = "Hold it.";
        }
        else if (ManageFunctions.level == 7)
        {
            hintText.text = "There is an input field.";
        }
        else if (ManageFunctions.level == 8)
        {
            hintText.text = "Look carefully at the audio button.";
        }
        else if (ManageFunctions.level == 9)
        {
            hintText.text = "From where you could get an \"e\"?";
        }
        else if (ManageFunctions.level == 10)
        {
            hintText.text = "There is something above. Swipe it down.";
        }
        else if (ManageFunctions.level == 11)
        {
            hintText.text = "Don't touch anything.";
        }
        else if (ManageFunctions.level == 12)
        {
            hintText.text = "Break it.";
        }
        else if (ManageFunctions.level == 13)
        {
            hintText.text = "If you hold on music button...";
        }
        else if (ManageFunctions.level == 14)
        {
            hintText.text = "Look in the credits.";
        }
        else if (ManageFunctions.level == 15)
        {
            hintText.text = "Device's back.";
        }
        else if (ManageFunctions.level == 16)
        {
            hintText.text = "Continue, in reverse.";
        }
        else if (ManageFunctions.level == 17)
        {
            hintText.text = "Hold the white pixels.";
        }
        else if (ManageFunctions.level == 18)
        {
            hintText.text = "Touch the words in order.";
        }
        else if (ManageFunctions.level == 19)
        {
            hintText.text = "To each letter corresponds a number.";
        }
        else if (ManageFunctions.level == 20)
        {
            hintText.text = "The device shoud look at the ground.";
        }
        else if (ManageFunctions.level == 21)
        {
            hintText.text = "X and Y are your device's position.";
        }
        else if (ManageFunctions.level == 22)
        {
            hintText.text = "Device should stay vertical.";
        }
    }
}
