/*
 * Runs the pause menu. On enable it shows the sound setting, the current mission number, which of
 * the three sub-missions are done, and how far the daily challenge text has progressed, all read
 * from PlayerPrefs. Update redraws the time left until local midnight every frame and handles the
 * back key. The sound button flips the saved setting and mutes or unmutes the AudioSources
 * collected in Awake.
 */
using UnityEngine;
using System;

public class GamePauseScript : MonoBehaviour
{	
	public UILabel DailyChallengeMissionLabel;
	public UILabel NextChallengeTimeLabel;
	
	
	public UILabel MissionNoLabel;
	public GameObject FirstSubMissionGamePauseObject;
	public GameObject SecondSubMissionGamePauseObject;
	public GameObject ThirdSubMissionGamePauseObject;
	
	public GameObject soundBtn;
	
	private UISprite FirstSubmissionGamePauseSprite;
	private UISprite SecondSubmissionGamePauseSprite;
	private UISprite ThirdSubmissionGamePauseSprite;
	
	private UILabel FirstSubMissionGamePauseNoLabel;
	private UILabel SecondSubMissionGamePauseNoLabel;
	private UILabel ThirdSubMissionGamePauseNoLabel;
	
	private AudioSource[] audioSources;
	private UISlicedSprite SoundBg;
	
	
	private string TimeLeft;
	private TimeSpan ChallengeTime;
	
	/// <summary>
	/// startTimer and timer form a short window after each sound tap: SoundButton opens it, and
	/// Update closes it once timeVal has run down.
	/// </summary>
	private bool startTimer;
	float timer;
	/// <summary>
	/// Length of that window in seconds.
	/// </summary>
	float timeVal = 0.5f;
	
	public AudioSource maincameraaudioref;

	
	void Start()
	{
	}
	
	void Awake()
	{
		
		// Collected once, so sources created after Awake are not muted or unmuted by the sound
		// button.
		audioSources = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		SoundBg = soundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

		
		// The first sub-mission's number label is child 0 and the other two use child 1; all three
		// box sprites are child 2.
		FirstSubMissionGamePauseNoLabel = FirstSubMissionGamePauseObject.transform.GetChild(0).GetComponent<UILabel>();
		FirstSubmissionGamePauseSprite = FirstSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();
		
		SecondSubMissionGamePauseNoLabel = SecondSubMissionGamePauseObject.transform.GetChild(1).GetComponent<UILabel>();
		SecondSubmissionGamePauseSprite = SecondSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();
		
		ThirdSubMissionGamePauseNoLabel = ThirdSubMissionGamePauseObject.transform.GetChild(1).GetComponent<UILabel>();
		ThirdSubmissionGamePauseSprite = ThirdSubMissionGamePauseObject.transform.GetChild(2).GetComponent<UISprite>();

	}
	
	void Update()
	{
		if (timer > 0)
		{
			// Subtracts the unscaled frame delta, so it runs even when Time.timeScale is 0 during
			// pause.
			timer -= Time.unscaledDeltaTime;
		}
		else if (startTimer)
		{
			startTimer = false;
		}
		
		// Redrawn every frame, rather than on the once-a-second repeat used by the daily challenge
		// panel.
		ShowNextChallengeTime();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("JumpingKid");		
		}
		
	}

	
	private void ShowNextChallengeTime()
	{
		ChallengeTime = System.DateTime.Today.AddDays(1) - System.DateTime.Now;
		
		TimeLeft = ChallengeTime.Hours + " : " + ChallengeTime.Minutes + " : " + ChallengeTime.Seconds;
		NextChallengeTimeLabel.text = "Next Challenge in\nTime : [f3da0e]" + TimeLeft + "[-]";
		
	}
	
	void OnEnable()
	{
		// Only the exact string "off" mutes; a missing or other value counts as on.
		if (PlayerPrefs.GetString("setting_sound").Equals("off"))
		{
			SoundBg.spriteName = "sound_off";
			StopSound();
		}
		else
		{
			SoundBg.spriteName = "sound";
			StartSound();
		}
		// MissionJum is shown plus one, so a saved 4 reads "- 5".
		MissionNoLabel.text = "- " + (PlayerPrefs.GetInt("MissionJum") + 1);
		// A flag of 1 shows the filled box with no digit; any other value shows the empty box with
		// its digit.
		if (PlayerPrefs.GetInt("FirstSubMission") == 1)
		{
			FirstSubmissionGamePauseSprite.spriteName = "number-box";
			FirstSubMissionGamePauseNoLabel.text = string.Empty;
		}
		else
		{
			FirstSubmissionGamePauseSprite.spriteName = "number-box--empty";
			FirstSubMissionGamePauseNoLabel.text = "1";
		}
		
		if (PlayerPrefs.GetInt("SecSubMission") == 1)
		{
			SecondSubmissionGamePauseSprite.spriteName = "number-box";
			SecondSubMissionGamePauseNoLabel.text = string.Empty;
		}
		else
		{
			SecondSubmissionGamePauseSprite.spriteName = "number-box--empty";
			SecondSubMissionGamePauseNoLabel.text = "2";
		}
		
		if (PlayerPrefs.GetInt("ThirdSubMission") == 1)
		{
			ThirdSubmissionGamePauseSprite.spriteName = "number-box";
			ThirdSubMissionGamePauseNoLabel.text = string.Empty;
		}
		else
		{
			ThirdSubmissionGamePauseSprite.spriteName = "number-box--empty";
			ThirdSubMissionGamePauseNoLabel.text = "3";
		}

		// Any exception from the string calls below is caught and ignored, leaving the label as it
		// was. For example, an index larger than the text length makes Remove throw.
		try
		{
			if (PlayerPrefs.GetInt("DailyIndexVal") != PlayerPrefs.GetString("ChalangeString").Length)
			{
				DailyChallengeMissionLabel.text = "[f3da0e]" + (PlayerPrefs.GetString("ChalangeString")).Remove(PlayerPrefs.GetInt("DailyIndexVal")) + "[-]" + (PlayerPrefs.GetString("ChalangeString")).Substring(PlayerPrefs.GetInt("DailyIndexVal"));
				
			}
			else if (PlayerPrefs.GetInt("DailyIndexVal") == PlayerPrefs.GetString("ChalangeString").Length)
			{
				
				DailyChallengeMissionLabel.text = "[f3da0e]" + (PlayerPrefs.GetString("ChalangeString")) + "[-]";
				
			}
		}
		catch (Exception)
		{
			
		}
		
	}

	
	void SoundButton()
	{

		// The current sprite name decides the direction: "sound" turns sound off, and any other
		// name turns it on.
		if (SoundBg.spriteName == "sound")
		{
			PlayerPrefs.SetString("setting_sound", "off");
			SoundBg.spriteName = "sound_off";
			StopSound();
			
		}
		else
		{
			PlayerPrefs.SetString("setting_sound", "on");
			SoundBg.spriteName = "sound";
			StartSound();
			
		}
		
		// Opens the short window that Update counts down with unscaled time.
		timer = timeVal;
		startTimer = true;
	}
	
	void StartSound()
	{
		foreach(AudioSource audio in audioSources)
		{
			audio.mute = false;
		}
		// Unmuting is paired with playing the main camera's source, and muting with stopping it.
		maincameraaudioref.Play();
	}
	
	
	void StopSound()
	{
		foreach(AudioSource audio in audioSources)
		{
			audio.mute = true;
		}
		maincameraaudioref.Stop();
	}
	
	void OnDisable()
	{
		CancelInvoke();
	}
	


}
