/*
 * Runs a countdown bar while enabled: each enable refills it, shows the stored key counts and
 * drains the slider until it empties, then ends the game through NinjaJumpScriptRef.
 */
using UnityEngine;

public class SaveMeScript : MonoBehaviour
{

    public UILabel TotalKeysLabel;
    public UILabel ButtonFaceKeysLabel;

    public GameObject SaveMeProgressbar;
    UISlider progressbarSlider;
    float ProgressBarSliderValue;

    public NinjaJumpScript NinjaJumpScriptRef;
    void Awake()
    {

    }

    void Start()
    {
        progressbarSlider = SaveMeProgressbar.GetComponent<UISlider>();
    }

    void Update()
    {
    }

    void OnEnable()
    {
        ProgressBarSliderValue = 1;
        TotalKeysLabel.text = PlayerPrefs.GetInt("KeyReamining").ToString();
        ButtonFaceKeysLabel.text = PlayerPrefs.GetInt("ButtonFaceKeys").ToString();
        // Ticks every 0.15 s, removing 0.025 each time, so from 1 about 40 ticks (roughly 6
        // seconds) pass before the value goes negative and the game-over call fires.
        InvokeRepeating("ProgressBarSliderUpdate", 0, 0.15f);
    }

    void ProgressBarSliderUpdate()
    {
        if (ProgressBarSliderValue >= 0)
        {
            progressbarSlider.sliderValue = ProgressBarSliderValue;
            ProgressBarSliderValue = ProgressBarSliderValue - 0.025f;
        }
        else
        {
            NinjaJumpScriptRef.GameOverMethod();
        }
    }
    void OnDisable()
    {
        // Stops the ticks, including the game-over call that otherwise repeats on every tick once
        // the bar is empty.
        CancelInvoke();
    }
}
