/*
 * Drives the settings panel: Awake gathers the AudioSources and applies the saved sound and
 * vibration choices to the sprites, labels and audio. The toggles flip state by reading the
 * current sprite name, save the new choice to PlayerPrefs and arm a half-second timer; other
 * buttons swap panels, and Escape reloads the JumpingKid scene.
 */
using UnityEngine;


public class SettingScript : MonoBehaviour
{

    public GameObject MainMenu;
    public GameObject LanguageMenu;
    public GameObject StoreMenu;
    public GameObject Bg;



    public GameObject soundBtn;
    public GameObject vibrateBtn;

    private AudioSource[] audioSources;
    public UISlicedSprite SoundBg, vibrateBg;
    public UILabel SoundLabel, vibrateLabel;
    public AudioSource maincameraaudioref;

    private bool startTimer;
    private float timer;
    private float timeVal = .5f;

    void Awake()
    {
         // Only sources found at this moment are muted or unmuted later by the sound toggle.
         audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];


        // Any stored value other than "off" counts as sound on, which unmutes the sources and
        // starts the main camera audio.
        if (PlayerPrefs.GetString("setting_sound").Equals("off"))
        {
            SoundBg.spriteName = "sound_off";
            SoundLabel.text = "Sound Off";

            StopSound();
        }
        else
        {
            SoundBg.spriteName = "sound";
            SoundLabel.text = "Sound On";

            StartSound();

        }
        // The saved vibration choice is shown the same way; no saved setting counts as on.
        if (PlayerPrefs.GetString("vibrate").Equals("off"))
        {
            // Only the off case is applied here; otherwise the sprite and label keep their scene
            // values, and VibrateButton turns vibration off only when the sprite is exactly
            // "vibration".
            vibrateBg.spriteName = "vibration_Off";
            vibrateLabel.text = "Vibration Off";
        }
    }
    void Start()
    {
        Debug.Log("setting_sound=" + PlayerPrefs.GetString("setting_sound"));
    }


    void OnEnable()
    {

    }

    void Update()
    {
        // Unscaled time keeps the countdown running even when the game's time scale is zero.
        if (timer > 0) timer -= Time.unscaledDeltaTime;
        else if (startTimer) { startTimer = false; }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("JumpingKid");
        }
    }

    // Function on button click
    void HomeButtonClickOnSettingMenu()
    {
        // Unlike the store and language buttons, returning home also hides the background.
        MainMenu.SetActive(true);
        gameObject.SetActive(false);
        Bg.SetActive(false);
    }
    void StoreButtonClickOnSettingMenu()
    {
        StoreMenu.SetActive(true);
        gameObject.SetActive(false);
    }

    void LanguageButtonClickOnSettingMenu()
    {
        LanguageMenu.SetActive(true);
        gameObject.SetActive(false);
    }

    void SoundButton()
    {



        // State comes from the sprite name rather than PlayerPrefs, so the sprite and the saved
        // value must stay in step; Awake sets both at startup.
        if (SoundBg.spriteName == "sound")
        {
            PlayerPrefs.SetString("setting_sound", "off");
            SoundBg.spriteName = "sound_off";
            SoundLabel.text = "Sound Off";
            StopSound();
            
        }
        else
        {
            PlayerPrefs.SetString("setting_sound", "on");
            SoundBg.spriteName = "sound";
            SoundLabel.text = "Sound On";
            StartSound();
        }
        timer = timeVal;
        startTimer = true;
    }

    public void VibrateButton()
    {
        if (vibrateBg.spriteName == "vibration")
        {
            PlayerPrefs.SetString("vibrate", "off");
            vibrateBg.spriteName = "vibration_Off";
             vibrateLabel.text = "Vibration Off";

        }
        else
        {
            PlayerPrefs.SetString("vibrate", "on");
            vibrateBg.spriteName = "vibration";
            vibrateLabel.text = "Vibration On";

        }
        timer = timeVal;
        startTimer = true;
    }

    void StartSound()
    {
        for(int i=0; i< audioSources.Length; i++)
        {
            audioSources[i].mute = false;
            Debug.Log(audioSources[i].mute + PlayerPrefs.GetString("setting_sound"));
        }
        // Play restarts the main camera clip from its start.
        maincameraaudioref.Play();
    }
    void StopSound()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i].mute = true;
            Debug.Log(audioSources[i].mute + PlayerPrefs.GetString("setting_sound"));
        }
        maincameraaudioref.Stop();
    }
   
}
