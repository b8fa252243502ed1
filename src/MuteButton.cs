/*
 * Controls the music mute toggle, a hold-to-reveal volume slider and some level-specific behaviour
 * tied to the same button. The mute state lives in musicOn and the PlayerPrefs key "musicOn" (0
 * audible, 1 muted), and the volume lives in "sliderValue". Awake, MusicButton and
 * OnMusicValueChange all read or write these stored values. Holding the button runs a timer in
 * Update that opens the slider after one second. On level 8 the button flips
 * ManageFunctions.level8Sound instead of muting, and on level 13 the slider value sets the
 * background brightness.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButton : MonoBehaviour {

    public AudioClip musicButtonSwitch1;
    public AudioClip musicButtonSwitch2;
    private AudioSource musicButtonSound1;
    private AudioSource musicButtonSound2;
    public Button musicButton;
    public AudioSource music;
    /// <summary>
    /// With 0 the music plays at the stored slider volume and with 1 it is muted; any other stored
    /// value leaves Awake's sprite and volume untouched.
    /// </summary>
    public int musicOn;
    public GameObject sliderMusic;
    private bool touchHoldMusicButton;
    /// <summary>
    /// Counts the seconds the button has been held and is clamped to 1 in Update; a value of
    /// exactly 1 opens the slider and 0 or below closes it.
    /// </summary>
    private float timerMusicButton;
    private bool sliderOn;
    public Sprite[] speakerIcon = new Sprite[2];
    public Sprite[] speakerIconLevel8 = new Sprite[2];
    public GameObject background;
    public static float colour13;
    
	void Awake () {

        // A missing key returns 0, so on a first launch the music starts audible.
        musicOn = PlayerPrefs.GetInt("musicOn");

        musicButtonSound1 = musicButton.GetComponent<AudioSource>();
        musicButtonSound2 = musicButton.GetComponent<AudioSource>();

        if (musicOn == 0)
        {
            music.volume = PlayerPrefs.GetFloat("sliderValue", 0.5f);
            musicButton.GetComponent<Image>().sprite = speakerIcon[0];
        }
        if (musicOn == 1)
        {
            music.volume = 0;
            musicButton.GetComponent<Image>().sprite = speakerIcon[1];
        }

    }
    public void Start()
    {
        sliderMusic.GetComponent<Slider>().value = PlayerPrefs.GetFloat("sliderValue", 0.5f);
        if (musicOn == 0)
        {
            music.volume = sliderMusic.GetComponent<Slider>().value;
        }
        if (ManageFunctions.level != 10)
        {
            background.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 1f);
        }
        if (ManageFunctions.level == 13)
        {
            sliderMusic.GetComponent<Slider>().value = 0f;
        }
    }

    public void MusicButton()
    {
        // While the slider is open, a tap only closes it, so the mute and level-8 branches are
        // skipped.
        if (sliderOn)
        {
            sliderMusic.SetActive(false);
        }
        else if (musicOn == 0 && ManageFunctions.level != 8 && !sliderOn)
        {
            musicOn = 1;
            PlayerPrefs.SetInt("musicOn", 1);
            music.volume = 0;
            musicButton.GetComponent<Image>().sprite = speakerIcon[1];
            musicButtonSound1.PlayOneShot(musicButtonSwitch1, 1f);
            if (ManageFunctions.level11Time)
            {
                ManageFunctions.level11Timer = 0;
            }
        }
        else if (musicOn == 1 && ManageFunctions.level != 8 && !sliderOn)
        {
            musicOn = 0;
            PlayerPrefs.SetInt("musicOn", 0);
            music.volume = PlayerPrefs.GetFloat("sliderValue", 0.5f);
            musicButton.GetComponent<Image>().sprite = speakerIcon[0];
            musicButtonSound2.PlayOneShot(musicButtonSwitch2, 1f);
            if (ManageFunctions.level11Time)
            {
                ManageFunctions.level11Timer = 0;
            }
        }
        else if (ManageFunctions.level == 8 && !ManageFunctions.level8Sound)
        {
            musicButton.GetComponent<Image>().sprite = speakerIconLevel8[0];
            musicButtonSound1.PlayOneShot(musicButtonSwitch1, 1f);
            ManageFunctions.level8Sound = true;
        }

        else if (ManageFunctions.level == 8 && ManageFunctions.level8Sound)
        {
            musicButton.GetComponent<Image>().sprite = speakerIconLevel8[1];
            ManageFunctions.level8Sound = false;
            musicButtonSound2.PlayOneShot(musicButtonSwitch2, 1f);
        }
    }
    public void HoldMusicButton()
    {
        timerMusicButton = 0f;
        touchHoldMusicButton = true;
    }
    public void StopHoldMusicButton()
    {
        touchHoldMusicButton = false;
        // If the slider opened during the hold, the timer stays at 1, so Update keeps the slider
        // visible after release.
        if (!sliderOn)
        {
            timerMusicButton = 0f;
        }
    }
    public void OnMusicValueChange()
    {
        // The value is stored even while muted, so unmuting in MusicButton restores it.
        PlayerPrefs.SetFloat("sliderValue", sliderMusic.GetComponent<Slider>().value);
        if (musicOn == 0)
        {
            music.volume = sliderMusic.GetComponent<Slider>().value;
        }
    }
    private void Update()
    { 
        if (touchHoldMusicButton)
        {
            timerMusicButton += Time.deltaTime;
            // Clamping keeps the timer at exactly 1 so the equality test below can match; for
            // example, 0.98 plus a 0.03 frame becomes 1.
            if (timerMusicButton > 1f)
            {
                timerMusicButton = 1f;
            }
            Debug.Log(timerMusicButton);
        }
        if (timerMusicButton == 1)
        {
            sliderMusic.SetActive(true);
        }
        if (timerMusicButton <= 0)
        {
            sliderMusic.SetActive(false);
        }
        // sliderOn follows the slider's actual visibility, so closing it from MusicButton is
        // picked up here.
        if (sliderMusic.activeInHierarchy)
        {
            sliderOn = true;
        }
        if (!sliderMusic.activeInHierarchy)
        {
            sliderOn = false;
        }
        if (ManageFunctions.level == 13)
        {
            // The slider value becomes a grey level: 0.5 gives a mid-grey background, 0 gives
            // black and 1 gives white.
            colour13 = sliderMusic.GetComponent<Slider>().value;
            background.GetComponent<SpriteRenderer>().color = new Color(colour13, colour13, colour13, 1f);
        }
    }
}
