/*
 * Runs a chain of puzzle levels, each finished by pressing a "continue" control under a condition
 * particular to that level. The static level is read from PlayerPrefs in Awake, which then shows
 * the matching control and restores that level's scene setup. Each solve handler first saves the
 * next level to PlayerPrefs, disables its control and plays the blackTransaction animation. It
 * then starts Disappear, which waits one second, swaps the visible control and only then
 * increments level. Update drives the timed and held levels (6, 11, 17), handles Escape (which
 * quits the app, except on level 15, where it is the solution), and refreshes the level 21
 * readouts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ManageFunctions : MonoBehaviour
{
    public GameObject background;
    public GameObject startButton;

    /// <summary>
    /// Current level, static so it can be read outside this instance. During a transition the saved
    /// PlayerPrefs value is already one ahead, because Disappear increments this field only after
    /// its one-second wait.
    /// </summary>
    public static int level;
    public GameObject rateCanvas;
    public GameObject creditsCanvas;
    public Text creditsText;

    /// <summary>
    /// Its Animation is played on every level advance, at the moment the next level is saved.
    /// </summary>
    public GameObject blackTransaction;

    /// <summary>
    /// Indexed by level number: element N is the continue control for level N, so the array must
    /// hold at least as many entries as the highest index used here (24).
    /// </summary>
    public GameObject[] continueInLevels;
    public Text hintText;
    public GameObject hintButton;
    public Button yesButton;
    public Button noButton;

    public Text watchAdText;
    public Text yesText;
    public Text noText;

    public Text level1Text;

    public GameObject lightLevel3;

    /// <summary>
    /// Counts every call to ContinueLevel5, whatever the current level. It is never reset.
    /// </summary>
    int level5Touches = 0;

    /// <summary>
    /// Set while the level 6 button is held; Update adds frame time to timerLevel6 only while this
    /// is true.
    /// </summary>
    bool touchHoldLevel6 = false;
    float timerLevel6 = 0f;
    public GameObject buttonLevel6;

    public InputField inputFieldLevel7;
    string inputLevel7;

    public Button musicButton;
    /// <summary>
    /// Static gate for level 8: ContinueLevel8 does nothing unless this is true.
    /// </summary>
    public static bool level8Sound;

    public GameObject inputFieldLevel9;
    public GameObject creditsLevel9;
    public GameObject darker;
    public GameObject credits;
    public GameObject credits2;
    public GameObject creditsBackground;
    public GameObject whiteToBlack;

    /// <summary>
    /// While true, Update adds frame time to level11Timer (on level 11 only), and ShowCredits and
    /// ContinueLevel11 reset that timer.
    /// </summary>
    public static bool level11Time = false;
    public static float level11Timer = 0f;

    public GameObject fakeButtonLevel12;
    public AudioSource failSound;

    /// <summary>
    /// Counts fake-button presses that played the first animation; it stops counting after the
    /// fourth.
    /// </summary>
    int level12Tries;
    public GameObject sliderMusic;

    public InputField inputFieldLevel16;
    string inputLevel16;

    /// <summary>
    /// Stops Escape on level 15 from saving and starting Disappear again on each frame before level
    /// changes.
    /// </summary>
    bool level15Solved = false;
    bool level6Solved = false;

    /// <summary>
    /// True between ContinueLevel17 and StopLevel17, meaning the level 17 button is being held.
    /// </summary>
    bool clickLevel17 = false;
    float timerHoldingLevel17 = 0f;

    /// <summary>
    /// Latches true once the hold timer reaches 1.7 seconds; from then on, any press of
    /// ContinueLevel17 advances the game.
    /// </summary>
    bool stopGrowing = false;

    public GameObject[] arrayLevel18;
    /// <summary>
    /// Number of letters tapped in the right order on level 18. Any wrong tap resets it to 0, and
    /// reaching 8 solves the level.
    /// </summary>
    public int level18Letters = 0;

    public InputField inputFieldLevel19;
    string inputLevel19;

    public Text level21X;
    public Text level21Y;

    public GameObject demoCanvas;
    public GameObject premiumVersion;
    public GameObject resetProgress;
    /// <summary>
    /// Counts reset presses and is never cleared, so every press from the second one on writes
    /// level 0.
    /// </summary>
    int resetSafety = 0;
    
    public void Awake()
    {
        // GetInt returns 0 when the key is absent, so a first run starts at level 0.
        level = PlayerPrefs.GetInt("level");

        // Levels 0 to 14 each show their own continue control. Some levels also reapply scene
        // changes that Disappear would have made on the way in, so a level restored from a save
        // looks the same as one reached by playing.
        if (level == 0)
        {
            continueInLevels[0].SetActive(true);
        }

        if (level == 1)
        {
            continueInLevels[1].SetActive(true);
        }

        if (level == 2)
        {
            continueInLevels[2].SetActive(true);
        }

        if (level == 3)
        {
            continueInLevels[3].SetActive(true);
        }

        if (level == 4)
        {
            continueInLevels[4].SetActive(true);
        }

        if (level == 5)
        {
            continueInLevels[5].SetActive(true);
        }

        if (level == 6)
        {
            continueInLevels[6].SetActive(true);
        }

        if (level == 7)
        {
            continueInLevels[7].SetActive(true);
        }

        if (level == 8)
        {
            continueInLevels[8].SetActive(true);
        }

        // Same state as the level 8 branch of Disappear sets up: the plain credits object is
        // hidden and its button disabled, and the level 9 credits field is shown instead.
        if (level == 9)
        {
            credits.SetActive(false);
            creditsLevel9.SetActive(true);
            credits.GetComponent<Button>().enabled = false;
            continueInLevels[9].SetActive(true);
        }

        // Reapplies the light palette that the level 9 branch of Disappear sets (white background,
        // black text and icons, clear yes/no images), so a restart on level 10 matches it.
        if (level == 10)
        {
            background.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            credits.GetComponent<Button>().enabled = true;
            darker.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.79f);
            credits.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            credits2.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            creditsBackground.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            musicButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            hintText.color = new Color(0f, 0f, 0f, 1f);
            creditsText.color = new Color(0f, 0f, 0f, 1f);
            watchAdText.color = new Color(0f, 0f, 0f, 1f);
            yesText.color = new Color(0f, 0f, 0f, 1f);
            noText.color = new Color(0f, 0f, 0f, 1f);
            hintButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            yesButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            noButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            whiteToBlack.SetActive(true);

            continueInLevels[10].SetActive(true);
        }

        if (level == 11)
        {
            continueInLevels[11].SetActive(true);
            // Starts the level 11 patience timer right away, as the level 10 branch of Disappear
            // does on a normal transition.
            level11Time = true;
        }

        if (level == 12)
        {
            continueInLevels[12].SetActive(true);
            fakeButtonLevel12.SetActive(true);
        }

        if (level == 13)
        {
            continueInLevels[13].SetActive(true);
            // Sets the music slider to 0 when entering level 13, matching the level 12 branch of
            // Disappear.
            sliderMusic.GetComponent<Slider>().value = 0f;
        }

        if (level == 14)
        {
            continueInLevels[14].SetActive(true);
        }

        // Any saved level of 15 or more shows only the demo canvas, and no continue control is
        // activated for it.
        if (level >= 15)
        {
            demoCanvas.SetActive(true);
        }
    }

    /// <summary>
    /// Two-step confirmation. The first press only changes the label to "Are you sure?". The second
    /// and each later press saves level 0, but leaves the scene as it is and tells the player to
    /// close the app.
    /// </summary>
    public void ResetProgress()
    {
        GetComponent<AudioSource>().Play();
        resetProgress.GetComponentInChildren<Text>().text = "Are you sure?";
        resetSafety++;

        if (resetSafety >= 2)
        {
            level = 0;
            // Save is called right after setting the key so the reset survives the app being
            // closed, as the label asks.
            PlayerPrefs.SetInt("level", 0);
            PlayerPrefs.Save();
            resetProgress.GetComponentInChildren<Text>().text = "Close your app.";
        }
    }

    public void Premium()
    {
        GetComponent<AudioSource>().Play();
        premiumVersion.GetComponentInChildren<Text>().text = "Not yet ready.";
    }

    /// <summary>
    /// Start runs after every Awake, so level already holds the saved value here. The speaker
    /// sprite is taken from a MuteButton component on the main camera, which must be present on
    /// level 8.
    /// </summary>
    public void Start()
    {
        if (level == 8)
        {
            musicButton.GetComponent<Image>().sprite = Camera.main.GetComponent<MuteButton>().speakerIconLevel8[1];
        }
    }

    /// <summary>
    /// Toggles the credits canvas. Both opening and closing restart the level 11 timer while it is
    /// running, so browsing credits breaks the wait.
    /// </summary>
    public void ShowCredits()
    {
        GetComponent<AudioSource>().Play();
        if (creditsCanvas.activeInHierarchy == false)
        {
            creditsCanvas.SetActive(true);
            if (level11Time)
            {
                level11Timer = 0f;
            }
        }
        else
        {
            creditsCanvas.SetActive(false);
            if (level11Time)
            {
                level11Timer = 0f;
            }

        }
    }

    /// <summary>
    /// Acts only on level 0, and only while the start button is active in the hierarchy.
    /// </summary>
    public void StartGame()
    {
        if (level == 0 && startButton.activeInHierarchy == true)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.Save();
            // The control is made non-interactable before the one-second wait in Disappear, so
            // repeat presses cannot start a second save and coroutine.
            continueInLevels[0].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    public void ContinueGame1()
    {
        if (level == 1)
        {
            GetComponent<AudioSource>().Play();
            level1Text.color = new Color(1f,1f,1f,1f);
            PlayerPrefs.SetInt("level", 2);
            PlayerPrefs.Save();
            continueInLevels[1].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Solved only if two or more fingers are on the screen when pressed. The loop runs once per
    /// current touch, and each pass with enough touches repeats the same save.
    /// </summary>
    public void ContinueGame2()
    {
        if (level == 2)
        {
             GetComponent<AudioSource>().Play();
            foreach(Touch touch in Input.touches)
            {
                if(Input.touches.Length >= 2)
                {
                    PlayerPrefs.SetInt("level", 3);
                    PlayerPrefs.Save();
                    continueInLevels[2].GetComponent<Button>().interactable = false;
                    blackTransaction.GetComponent<Animation>().Play();
                }
            }
           
            // The interactable flag doubles as the "solved this press" signal: if the touch check
            // above disabled the button, the transition coroutine starts.
            if (continueInLevels[2].GetComponent<Button>().interactable == false)
            {
                StartCoroutine(Disappear());
            }
        }
    }

    public void ContinueLevel3()
    {
        if (level == 3)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 4);
            PlayerPrefs.Save();
            continueInLevels[3].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Level4.rotated is a static flag; while it is false, pressing only plays the sound.
    /// </summary>
    public void ContinueLevel4()
    {
        if (level == 4)
        {
            GetComponent<AudioSource>().Play();
            if (Level4.rotated == true)
            {
                PlayerPrefs.SetInt("level", 5);
                PlayerPrefs.Save();
                continueInLevels[4].GetComponent<Button>().interactable = false;
                blackTransaction.GetComponent<Animation>().Play();
                StartCoroutine(Disappear());
            }
        }
    }

    /// <summary>
    /// The count is incremented before the level check. Presses made before level 5 therefore count
    /// too, and the fifth call overall finishes level 5 once level is 5.
    /// </summary>
    public void ContinueLevel5()
    {
        level5Touches++;
        Debug.Log(level5Touches);
        GetComponent<AudioSource>().Play();
        if (level== 5 && level5Touches >= 5)
        {
            PlayerPrefs.SetInt("level", 6);
            PlayerPrefs.Save();
            continueInLevels[5].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Press-down half of a hold. Update measures the hold time and completes the level, while
    /// StopLevel6 cancels it on release.
    /// </summary>
    public void ContinueLevel6()
    {
        touchHoldLevel6 = true;
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Releasing at any point clears all progress: the timer returns to 0 and the radial fill
    /// empties.
    /// </summary>
    public void StopLevel6()
    {
        touchHoldLevel6 = false;
        timerLevel6 = 0f;
        buttonLevel6.GetComponent<Image>().fillAmount = 0f;
    }


    /// <summary>
    /// Contains is case-sensitive and accepts any text that includes the word. For example, "I
    /// Continue now" passes, but "continue" does not.
    /// </summary>
    public void ContinueLevel7()
    {
        GetComponent<AudioSource>().Play();
        string input = inputFieldLevel7.text;
        Debug.Log(input);

        if (level == 7 && input.Contains("Continue"))
        {
            PlayerPrefs.SetInt("level", 8);
            PlayerPrefs.Save();
            continueInLevels[7].GetComponent<Button>().interactable = false;
            inputFieldLevel7.interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Unlike most handlers, no sound plays when the gate fails, because the sound call sits inside
    /// the condition.
    /// </summary>
    public void ContinueLevel8()
    {
        if (level == 8 && level8Sound == true)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 9);
            PlayerPrefs.Save();
            continueInLevels[8].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    public void ContinueLevel9()
    {
        GetComponent<AudioSource>().Play();
        string input = inputFieldLevel9.GetComponent<InputField>().text;

        // Exact, case-sensitive match: surrounding spaces or other casing fail.
        if (level == 9 && input.Equals("Continue"))
        {
            PlayerPrefs.SetInt("level", 10);
            PlayerPrefs.Save();
            continueInLevels[9].GetComponent<Button>().interactable = false;
            inputFieldLevel9.GetComponent<InputField>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// The level 9 credits field controls whether the answer field can be used. The entered text
    /// must equal "Crdits" exactly to enable it. Any other text still shows the field, but with its
    /// InputField component disabled, so nothing can be typed.
    /// </summary>
    public void CreditsLevel9()
    {
        GetComponent<AudioSource>().Play();
        string input = creditsLevel9.GetComponent<InputField>().text;

        if (input.Equals("Crdits"))
        {
            inputFieldLevel9.GetComponent<InputField>().enabled = true;
            inputFieldLevel9.SetActive(true);
        }
        else
        {
            inputFieldLevel9.GetComponent<InputField>().enabled = false;
            inputFieldLevel9.SetActive(true);
        }
    }

    public void ContinueLevel10()
    {
        GetComponent<AudioSource>().Play();
            
            if (level == 10)
            {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 11);
                PlayerPrefs.Save();
                continueInLevels[10].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
            }
    }

    /// <summary>
    /// Any press made before 10 seconds have passed restarts the wait from 0. The timer is only
    /// checked and reset here; Update adds frame time to it.
    /// </summary>
    public void ContinueLevel11()
    {
        if (level11Time && level11Timer < 10f)
        {
            level11Timer = 0f;
        }

        GetComponent<AudioSource>().Play();
        // Because a press under 10 seconds has already zeroed the timer, this check can only pass
        // when the player waited at least 10 seconds without pressing and without toggling
        // credits.
        if (level== 11 && level11Timer >= 10f)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 12);
            PlayerPrefs.Save();
            continueInLevels[11].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Decoy button for level 12. Presses with level12Tries from 0 to 3 play "fakebuttonanim1" and
    /// add one, so the first four presses play it and every later press plays "fakebuttonanim2".
    /// </summary>
    public void FakeButton()
    {
        failSound.Play();
        if (level12Tries <= 3)
        {
            fakeButtonLevel12.GetComponent<Animation>().Play("fakebuttonanim1");
            level12Tries++;
        }
        else
        {
            fakeButtonLevel12.GetComponent<Animation>().Play("fakebuttonanim2");
        }
    }

    public void ContinueLevel12()
    {
        GetComponent<AudioSource>().Play();
        if (level == 12)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 13);
            PlayerPrefs.Save();
            continueInLevels[12].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Requires MuteButton.colour13 to equal exactly 1f. A float compared with == will not match
    /// values that only come close to 1.
    /// </summary>
    public void ContinueLevel13()
    {
        if (level == 13 && MuteButton.colour13 == 1f)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 14);
            PlayerPrefs.Save();
            continueInLevels[13].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// The credits canvas is closed as part of solving, so it is not left open over the demo canvas
    /// that the level 14 branch of Disappear shows.
    /// </summary>
    public void ContinueLevel14()
    {
        if (level == 14)
        {
            creditsCanvas.SetActive(false);
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 15);
            PlayerPrefs.Save();
            continueInLevels[14].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// Pressing on level 15 only plays the sound; the level is solved by the Escape key in Update.
    /// </summary>
    public void ContinueLevel15()
    {
        if (level == 15)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void ContinueLevel16()
    {
        GetComponent<AudioSource>().Play();
        string input = inputFieldLevel16.text;
        Debug.Log(input);
        Debug.Log(level);

        // Exact, case-sensitive comparison against a fixed answer; any other spelling or casing
        // does nothing beyond the sound.
        if (level == 16 && input.Equals("Eunitnoc"))
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 17);
            PlayerPrefs.Save();
            continueInLevels[16].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    /// <summary>
    /// The advance check comes before clickLevel17 is set. The first press that grows the button to
    /// full size only starts the hold, and a later press after stopGrowing latched completes the
    /// level. No level check is made here.
    /// </summary>
    public void ContinueLevel17()
    {
        GetComponent<AudioSource>().Play();
        if (stopGrowing == true)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 18);
            PlayerPrefs.Save();
            continueInLevels[17].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }

        clickLevel17 = true;
    }

    /// <summary>
    /// Releasing before the 1.7-second cap drops the timer to 0 and snaps the button back to 0.3
    /// scale. After the cap the timer and size stay at 1.7 and 2.0.
    /// </summary>
    public void StopLevel17()
    {
        clickLevel17 = false;

        if (timerHoldingLevel17 < 1.7f)
        {
            timerHoldingLevel17 = 0f;
            continueInLevels[17].GetComponent<RectTransform>().localScale = new Vector3(timerHoldingLevel17 + 0.3f, timerHoldingLevel17 + 0.3f, 1f);
        }
    }

    /// <summary>
    /// The level 18 letter handlers form a sequence check. Each one advances level18Letters only
    /// when it equals that letter's expected position and otherwise resets it to 0. Whatever the
    /// result, the tapped letter object is hidden; RefreshLevel18 shows them all again.
    /// </summary>
    public void DisappearLevel18C()
    {
        GetComponent<AudioSource>().Play();
        // C is expected first (count 0 to 1). If the count is above 0, a tap on C restarts it at 0
        // rather than at 1.
        if (level18Letters == 0)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[3].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if(level18Letters > 0)
        {
            level18Letters = 0;
            arrayLevel18[3].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    public void DisappearLevel18O()
    {
        GetComponent<AudioSource>().Play();
        // O is expected second (count 1 to 2).
        if (level18Letters == 1)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[4].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 1)
        {
            level18Letters = 0;
            arrayLevel18[4].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    /// <summary>
    /// There are two N objects (array elements 5 and 7), and either one accepts count 2 or count 5.
    /// So with this handler and DisappearLevel18N2, the two N positions can be filled by either
    /// object in either order.
    /// </summary>
    public void DisappearLevel18N1()
    {
        GetComponent<AudioSource>().Play();
        if (level18Letters == 2 || level18Letters == 5)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[5].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 2 || level18Letters != 5)
        {
            level18Letters = 0;
            arrayLevel18[5].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    public void DisappearLevel18N2()
    {
        GetComponent<AudioSource>().Play();
        if (level18Letters == 2 || level18Letters == 5)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[7].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 2 || level18Letters != 5)
        {
            level18Letters = 0;
            arrayLevel18[7].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    public void DisappearLevel18T()
    {
        GetComponent<AudioSource>().Play();
        // T is expected at count 3.
        if (level18Letters == 3)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[2].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 3)
        {
            level18Letters = 0;
            arrayLevel18[2].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    public void DisappearLevel18I()
    {
        GetComponent<AudioSource>().Play();
        if (level18Letters == 4)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[0].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 4)
        {
            level18Letters = 0;
            arrayLevel18[0].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    public void DisappearLevel18U()
    {
        GetComponent<AudioSource>().Play();
        // U is expected at count 6, right after the second N has raised the count from 5 to 6.
        if (level18Letters == 6)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[1].SetActive(false);
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 6)
        {
            level18Letters = 0;
            arrayLevel18[1].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    /// <summary>
    /// Last letter, at count 7. A full run is C O N T I N U E, taking the count 0,1,2,3,4,5,6,7 and
    /// to 8 here. This saves level 19 and starts Disappear directly; no continue button is disabled
    /// and no level check is made.
    /// </summary>
    public void DisappearLevel18E()
    {
        GetComponent<AudioSource>().Play();
        if (level18Letters == 7)
        {
            level18Letters = level18Letters + 1;
            arrayLevel18[6].SetActive(false);
            PlayerPrefs.SetInt("level", 19);
            PlayerPrefs.Save();
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
            Debug.Log(level18Letters);
        }
        else if (level18Letters != 7)
        {
            level18Letters = 0;
            arrayLevel18[6].SetActive(false);
            Debug.Log(level18Letters);
        }
    }

    /// <summary>
    /// Shows every letter again but leaves level18Letters unchanged, so a sequence in progress
    /// continues after a refresh.
    /// </summary>
    public void RefreshLevel18()
    {
        GetComponent<AudioSource>().Play();
        for (int i = 0; i < arrayLevel18.Length; i++)
        {
            arrayLevel18[i].SetActive(true);
        }
    }

    public void ContinueLevel19()
    {
        GetComponent<AudioSource>().Play();
        string input = inputFieldLevel19.text;
        Debug.Log(input);

        // Exact string match against a fixed digit sequence; leading zeros, spaces or separators
        // make it fail.
        if (level == 19 && input == "3151420914215")
        {
            PlayerPrefs.SetInt("level", 20);
            PlayerPrefs.Save();
            continueInLevels[19].GetComponent<Button>().interactable = false;
            inputFieldLevel19.interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    public void ContinueLevel20()
    {
        GetComponent<AudioSource>().Play();
        // Level20.facingDown is a static flag; the press only advances while it is true at the
        // moment of the press.
        if (level == 20 && Level20.facingDown == true)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 21);
            PlayerPrefs.Save();
            continueInLevels[20].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    public void ContinueLevel21()
    {
        GetComponent<AudioSource>().Play();
        // Passes only while Level21.vibration is false, which Update also shows by setting the
        // button label to "CONTINUE" instead of "CALM".
        if (level == 21 && Level21.vibration == false)
        {
            GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("level", 22);
            PlayerPrefs.Save();
            continueInLevels[21].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
        }
    }

    public void ContinueLevel22()
    {
        GetComponent<AudioSource>().Play();
        if (level == 22)
        {
            // All three axes are checked at the moment of the press. It passes when x is 0.7 to 1,
            // y is within ±0.5 and z is within ±0.3, that is, when most of the reading lies along
            // the device's x axis. For example, x 0.9, y 0.1, z 0.0 passes; x 0.9, y 0.1, z 0.4
            // fails on z.
            if (Input.acceleration.x >= 0.7 && Input.acceleration.x <= 1f)
            {
                if (Input.acceleration.y <= 0.5 && Input.acceleration.y >= -0.5)
                {
                    if (Input.acceleration.z >= -0.3 && Input.acceleration.z <= 0.3)
                    {
                        GetComponent<AudioSource>().Play();
                        PlayerPrefs.SetInt("level", 23);
                        PlayerPrefs.Save();
                        continueInLevels[22].GetComponent<Button>().interactable = false;
                        blackTransaction.GetComponent<Animation>().Play();
                        StartCoroutine(Disappear());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Transition coroutine, keyed on the level being left. Each branch waits one second (while the
    /// blackTransaction animation plays), clears the hint text, hides control N, shows the next
    /// one, applies any scene change that level needs and then increments level. Since the
    /// increment is the last step, handlers that check level == N stay true until the wait ends,
    /// and so have to guard against a second start themselves.
    /// </summary>
    IEnumerator Disappear()
    {
        if (level == 0)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[0].SetActive(false);
            continueInLevels[1].SetActive(true);
            level++;
        }
        else if (level == 1)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[1].SetActive(false);
            continueInLevels[2].SetActive(true);
            level++;
        }
        else if (level == 2)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[2].SetActive(false);
            continueInLevels[3].SetActive(true);
            level++;
            Debug.Log(level);
        }
        else if (level == 3)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            lightLevel3.SetActive(false);
            continueInLevels[3].SetActive(false);
            continueInLevels[4].SetActive(true);
            level++;
        }
        else if (level == 4)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[4].SetActive(false);
            continueInLevels[5].SetActive(true);
            level++;
        }
        else if (level == 5)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[5].SetActive(false);
            continueInLevels[6].SetActive(true);
            level++;
        }
        else if (level == 6)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[6].SetActive(false);
            continueInLevels[7].SetActive(true);
            level++;
        }
        else if (level == 7)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[7].SetActive(false);
            continueInLevels[8].SetActive(true);
            level++;
            // Level 8 uses the alternate speaker icon; Start sets the same sprite when the game is
            // resumed on level 8.
            musicButton.GetComponent<Image>().sprite = Camera.main.GetComponent<MuteButton>().speakerIconLevel8[1];
        }
        else if (level == 8)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[8].SetActive(false);
            continueInLevels[9].SetActive(true);
            credits.SetActive(false);
            creditsLevel9.SetActive(true);
            credits.GetComponent<Button>().enabled = false;
            level++;
            // The rate canvas is shown once, on the move from level 8 to 9. Awake does not show it
            // again.
            rateCanvas.SetActive(true);
        }
        else if (level == 9)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[9].SetActive(false);
            continueInLevels[10].SetActive(true);
            creditsLevel9.SetActive(false);
            credits.SetActive(true);
            credits.GetComponent<Button>().enabled = true;
            background.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            darker.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.79f);
            credits.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            credits2.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            creditsBackground.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            musicButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            hintText.color = new Color(0f, 0f, 0f, 1f);
            creditsText.color = new Color(0f, 0f, 0f, 1f);
            watchAdText.color = new Color(0f, 0f, 0f, 1f);
            yesText.color = new Color(0f, 0f, 0f, 1f);
            noText.color = new Color(0f, 0f, 0f, 1f);
            hintButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            yesButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            noButton.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            whiteToBlack.SetActive(true);

            level++;
        }
        else if (level == 10)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[10].SetActive(false);
            continueInLevels[11].SetActive(true);
            background.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 1f);
            darker.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.79f);
            credits.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            credits2.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            creditsBackground.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
            musicButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            hintText.color = new Color(1f, 1f, 1f, 1f);
            creditsText.color = new Color(1f, 1f, 1f, 1f);
            watchAdText.color = new Color(1f, 1f, 1f, 1f);
            yesText.color = new Color(1f, 1f, 1f, 1f);
            noText.color = new Color(1f, 1f, 1f, 1f);
            hintButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            yesButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            noButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            whiteToBlack.SetActive(false);
            hintButton.GetComponent<Button>().interactable = true;
            credits.GetComponent<Button>().interactable = true;
            musicButton.GetComponent<Button>().interactable = true;
            level++;
            level11Time = true;
        }
        else if (level == 11)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[11].SetActive(false);
            continueInLevels[12].SetActive(true);
            // Stops the timer so that it no longer runs or resets once level 11 is done.
            level11Time = false;
            fakeButtonLevel12.SetActive(true);
            level++;
        }
        else if (level == 12)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[12].SetActive(false);
            continueInLevels[13].SetActive(true);
            fakeButtonLevel12.SetActive(false);
            // Sets the music slider to 0 when entering level 13, matching what Awake does on a
            // restart at level 13.
            sliderMusic.GetComponent<Slider>().value = 0f;
            level++;
        }
        else if (level == 13)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[13].SetActive(false);
            continueInLevels[14].SetActive(true);
            background.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 1f);
            level++;
        }
        else if (level == 14)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            // On leaving level 14 the demo canvas is shown instead of a continue control, as Awake
            // does for saved levels of 15 or more.
            continueInLevels[14].SetActive(false);
            demoCanvas.SetActive(true);
            level++;
        }
        else if (level == 15)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[15].SetActive(false);
            continueInLevels[16].SetActive(true);
            level++;
        }
        else if (level == 16)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[16].SetActive(false);
            continueInLevels[17].SetActive(true);
            level++;
        }
        else if (level == 17)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[17].SetActive(false);
            continueInLevels[18].SetActive(true);
            level++;
        }
        else if (level == 18)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[18].SetActive(false);
            continueInLevels[19].SetActive(true);
            level++;
        }
        else if (level == 19)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[19].SetActive(false);
            continueInLevels[20].SetActive(true);
            level++;
        }
        else if (level == 20)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[20].SetActive(false);
            continueInLevels[21].SetActive(true);
            level++;
        }
        else if (level == 21)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[21].SetActive(false);
            continueInLevels[22].SetActive(true);
            level++;
        }
        else if (level == 22)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[22].SetActive(false);
            continueInLevels[23].SetActive(true);
            level++;
        }
        else if (level == 23)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[23].SetActive(false);
            continueInLevels[24].SetActive(true);
            level++;
        }
        else if (level == 24)
        {
            yield return new WaitForSeconds(1f);
            hintText.text = string.Empty;
            continueInLevels[23].SetActive(false);
            continueInLevels[24].SetActive(true);
            level++;
        }
    }

    /// <summary>
    /// Runs every frame. It refreshes the level 21 readouts, handles Escape and advances the hold
    /// timer (level 6), the patience timer (level 11) and the growth timer (level 17).
    /// </summary>
    void Update()
    {
        if (level == 21)
        {
            // Acceleration is multiplied by 10 and shown with two decimals. For example, an x of
            // 0.123 appears as "X : 1.23".
            level21X.text = "X : " + (10 * Level21.accel.x).ToString("F2");
            level21Y.text = "Y : " + (10 * Level21.accel.y).ToString("F2");

            if (Level21.vibration == false)
            {
                continueInLevels[21].GetComponentInChildren<Text>().text = "CONTINUE";
            }
            else if (Level21.vibration == true)
            {
                continueInLevels[21].GetComponentInChildren<Text>().text = "CALM";
            }
        }

        // Both log calls run every frame, at every level.
        Debug.Log(background.GetComponent<SpriteRenderer>().color);
        Debug.Log (level + " current level");

        // GetKey stays true for every frame the key is held. On level 15 the level15Solved flag
        // lets only the first such frame save and start the transition. On every other level,
        // Escape quits the app.
        if (Input.GetKey(KeyCode.Escape))
        {
            if(level != 15)
            {
                Application.Quit();
            }
            else if(level == 15 && level15Solved == false)
            {
                PlayerPrefs.SetInt("level", 16);
                PlayerPrefs.Save();
                continueInLevels[15].GetComponent<Button>().interactable = false;
                blackTransaction.GetComponent<Animation>().Play();
                StartCoroutine(Disappear());
                level15Solved = true;
            }
        }

        if (touchHoldLevel6 == true)
        {
            timerLevel6 = timerLevel6 + Time.deltaTime;
            Debug.Log(timerLevel6);
        }

        if (timerLevel6 > 1f)
        {
            // The fill starts only after one second of holding and rises 0.25 per second. It is
            // 0.5 at 3 seconds and reaches 1.0 at 5 seconds, which is the same point at which the
            // check below completes level 6.
            buttonLevel6.GetComponent<Image>().fillAmount = (timerLevel6 - 1f) * (0.25f);
        }

        // Update runs every frame, and level only changes after Disappear's one-second wait.
        // level6Solved makes sure the save and the coroutine start only once, rather than once
        // per frame during that second.
        if (level == 6 && timerLevel6 >= 5f && level6Solved == false)
        {

            PlayerPrefs.SetInt("level", 7);
                PlayerPrefs.Save();
            continueInLevels[6].GetComponent<Button>().interactable = false;
            blackTransaction.GetComponent<Animation>().Play();
            StartCoroutine(Disappear());
            level6Solved = true;
        }

        if(level == 11 && level11Time == true)
        {
            // Counts only while level11Time is set. ContinueLevel11 and ShowCredits reset the
            // count to 0.
            level11Timer = level11Timer + Time.deltaTime;
        }

        // The label shows whether the 10-second wait has been met: "Continue" at 10 seconds or
        // more, "Patience" before that. It is rewritten every frame on level 11.
        if (level == 11 && level11Timer >= 10f)
        {
            continueInLevels[11].GetComponentInChildren<Text>().text = "Continue";
        }

        if (level == 11 && level11Timer < 10f)
        {
            continueInLevels[11].GetComponentInChildren<Text>().text = "Patience";
        }

        // clickLevel17 is set by ContinueLevel17 and cleared by StopLevel17, so the timer only
        // runs while the button is held.
        if (clickLevel17 == true)
        {
            Debug.Log(timerHoldingLevel17);
            timerHoldingLevel17 = timerHoldingLevel17 + Time.deltaTime;

            // Reaching the cap latches stopGrowing. From then on the next press of ContinueLevel17
            // completes level 17, and StopLevel17 no longer shrinks the button.
            if (timerHoldingLevel17 >= 1.7f)
            {
                timerHoldingLevel17 = 1.7f;
                stopGrowing = true;
            }
            // The button grows from 0.3 scale while it is held. The timer is clamped at 1.7 above,
            // so the scale peaks at 2.0.
            continueInLevels[17].GetComponent<RectTransform>().localScale = new Vector3(timerHoldingLevel17 + 0.3f, timerHoldingLevel17 + 0.3f, 1f);
        }
    }
}
