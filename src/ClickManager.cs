/*
 * Drives the game's menus and HUD from one scene object. Start restores saved state: the sound
 * setting, a pending restart, the daily coin gift and the weekly reset of the day flags. Button
 * handlers switch which menu GameObjects are active, and public methods let gameplay code show the
 * power progress bars, the daily token banner and the game-over screen. Most state lives in
 * PlayerPrefs, so it survives the scene reloads done through Application.LoadLevel. Pausing sets
 * Time.timeScale to 0 here, and CountDownScript sets it back after the resume countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;


public class ClickManager : MonoBehaviour {
	
	public GameObject MainMenu,GamePlayMenu,ShopMenu,HighScoreMenu,MissionMenu,OurGangMenu,SettingMenu,GamePauseMenu,GameOverMenu,DailyChallengeMenu,coundDownGo,FirstProgressBar,SecondProgressBar,_multiplyerIcon,_secondMultiplyerIcon,Bg;
	public GameObject GiftDailyCoinHUD;
	public GameObject DailyMissionTokenHUD;
	public GameObject CountDownWindow;
	public MainScript MainScriptRef;
	ObstacleSpawnNew obstacleSpawnNewScriptReff;
	public UILabel GameOverScoreLabel,GameOverCoinsLabel,GameOverTotalCoinsLabel,DailyTokenLabel,totalCoins;
	private AudioSource[] audioSources;
	private Transform spawnPoint;
	public ShopScript ShopScriptRef;
	public GameObject TutorialHUD;
	public  static bool IsLoadingHudActive;
	
	private   UISprite FirstProgressBar_Sprite;
	private   UISprite SecondProgressBar_Sprite;
	
	private UISlider FirstSlider,SecondSlider;
	
	public GameObject NoInternetHUD;
	public AudioSource maincameraaudioref;
	
	// Use this for initialization
	void Start () {
		
		// Writes the balance back unchanged; GetInt returns 0 for a missing key, so this stores 0
		// on a first run.
		PlayerPrefs.SetInt("TotalGameCoins",PlayerPrefs.GetInt("TotalGameCoins"));
		PlayerPrefs.SetInt("ButtonFaceKeys",1);
		spawnPoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("TextCounrPos").transform;
		// These lookups need a MainCamera-tagged object with a child named TextCounrPos and an
		// object named GameManager. This line must run before the restart branch below, which uses
		// its result.
		obstacleSpawnNewScriptReff = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
		// The list is captured once here, so StartSound and StopSound only affect audio sources
		// that exist when the scene starts.
		audioSources = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];

		FirstProgressBar_Sprite = _multiplyerIcon.GetComponent<UISprite> ();
		SecondProgressBar_Sprite = _secondMultiplyerIcon.GetComponent<UISprite> ();
		
		FirstSlider = FirstProgressBar.GetComponent<UISlider> ();
		SecondSlider = SecondProgressBar.GetComponent<UISlider> ();
		
		// TryAgainClickOnGameOver sets this flag before reloading the scene, so a retry skips the
		// main menu; the flag is then cleared for the next normal start.
		if(PlayerPrefs.GetInt("GameRestart") == 1)
		{
			PlayButtonClickOnMainMenu();
			PlayerPrefs.SetInt("GameRestart",0);
		}
		
		Debug.Log("setting_sound "+PlayerPrefs.GetString("setting_sound"));
		// Only the exact value off mutes the game; any other stored value or a missing key turns
		// sound on and saves on.
		if (PlayerPrefs.GetString("setting_sound").Equals("off"))
		{
			Debug.Log("stop Sound");
			StopSound();
		}
		else
		{
			Debug.Log("Start Sound");
			StartSound();
		}
		
		
		
		
		// A first run only records today's date, so no gift appears that day. Later runs show the
		// gift when the stored date differs from today and GiftAccordingToDate is 1. DailyDate is
		// updated only in these two branches, so while the flag is 0 it keeps the older date.
		if(PlayerPrefs.GetString("FirstTimeInstall").Equals(string.Empty))
		{
			
			PlayerPrefs.SetString("DailyDate",DateTime.Now.Date.ToShortDateString());
			PlayerPrefs.SetString("FirstTimeInstall","install");
			PlayerPrefs.SetInt("GiftAccordingToDate",0);
		}
		else if(!PlayerPrefs.GetString("DailyDate").Equals(System.DateTime.Now.Date.ToShortDateString()) && PlayerPrefs.GetInt("GiftAccordingToDate")==1)
		{
			PlayerPrefs.SetString("DailyDate",DateTime.Now.Date.ToShortDateString());
			GiftDailyCoinHUD.SetActive(true);
			PlayerPrefs.SetInt("GiftAccordingToDate",0);
		}
		
		// Clears all seven day flags once per Monday, and "UpdateDailyChallengeObject" keeps the day
		// of the last reset, so it blocks a repeat that day only. The reset only runs if the scene
		// starts on a Monday.
		int today = (int)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay);
		if(DateTime.Now.DayOfWeek == DayOfWeek.Monday && PlayerPrefs.GetInt("UpdateDailyChallengeObject") != today)
		{
			PlayerPrefs.SetInt("Monday",0);
			PlayerPrefs.SetInt("Tuesday",0);
			PlayerPrefs.SetInt("Wednesday",0);
			PlayerPrefs.SetInt("Thursday",0);
			PlayerPrefs.SetInt("Friday",0);
			PlayerPrefs.SetInt("Saturday",0);
			PlayerPrefs.SetInt("Sunday",0);
			
			PlayerPrefs.SetInt("UpdateDailyChallengeObject",today);
		}
		// A start on a Tuesday sets the marker to 0, which no real day count equals, so the next
		// Monday's check passes.
		if(DateTime.Now.DayOfWeek == DayOfWeek.Tuesday)
		{
			PlayerPrefs.SetInt("UpdateDailyChallengeObject",0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus is not checked, so this runs on both pause and resume. Once a pause goes
		// through, GamePlayMenu is hidden and the resume call does nothing.
		if(GamePlayMenu.activeSelf)
		{
			PauseButtonClickOnGamePlay();
		}
	}
	
	#region Flurry
	private void ChangeLang()
	{
	}
	//***************FLURRY**************
	
		private void AddFlurryLog(string log)
		{
				if (InappPurchaseManager.manager)
				{
					InappPurchaseManager.manager.AddFlurryLog(log);
				}
		}
	
	#endregion
	
	#region CallMenuButton
	
	private void PlayButtonClickOnMainMenu()
	{
		AddFlurryLog("PlayButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		GamePlayMenu.SetActive(true);
		MainScriptRef.gameState=GameState.GameRunning;
		// Until TutorailCompleted is 1, each run starts through ObstacleSpawnNew's tutorial start
		// instead of MainScript's generation.
		if(PlayerPrefs.GetInt("TutorailCompleted") == 1)
		{
			MainScriptRef.StartPowerOrObsatcleGeneratiopn();
		}
		else
		{
			obstacleSpawnNewScriptReff.StartTutorailGo(5.0f);
		}
		
	}
	private void ShopButtonClickOnMainMenu()
	{
		AddFlurryLog("ShopButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		ShopMenu.SetActive(true);
		TutorialHUD.SetActive(false);
		Bg.SetActive(true);
	}
	private void PlusButtonClickOnMainMenu()
	{
		AddFlurryLog("PlusButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		ShopMenu.SetActive(true);
		Bg.SetActive(true);
		// Same as the shop button, except that it also calls
		// ShopScriptRef.StoreButtonClickOnStoreShop and leaves TutorialHUD unchanged.
		ShopScriptRef.StoreButtonClickOnStoreShop();
	}
	
	private void GiftDailyCoins()
	{
		// Each claim adds 500 coins and refreshes the totalCoins label.
		PlayerPrefs.SetInt("TotalGameCoins", PlayerPrefs.GetInt("TotalGameCoins") + 500);
		totalCoins.text=PlayerPrefs.GetInt("TotalGameCoins").ToString();
		GiftDailyCoinHUD.SetActive(false);
	}
	
	private void HighScoreButtonClickOnMainMenu()
	{
		AddFlurryLog("HighScoreButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		HighScoreMenu.SetActive(true);
		Bg.SetActive(true);
	}
	
	private void MissionButtonClickOnMainMenu()
	{
		AddFlurryLog("MissionButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		MissionMenu.SetActive(true);
		Bg.SetActive(true);
	}
	
	private void OurGangButtonClickOnMainMenu()
	{
		AddFlurryLog("OurGangButtonClickOnMainMenu");
		MainMenu.SetActive(false);
		OurGangMenu.SetActive(true);
	}
	
	private void SettingButtonClickOnMainMenu(){
		// CheckInternet only decides whether the click is logged; the settings menu opens either
		// way.
		if(CheckInternet()){
			AddFlurryLog("SettingButtonClickOnMainMenu");
		}
		MainMenu.SetActive(false);
		SettingMenu.SetActive(true);
		Bg.SetActive(true);
	}
	
	private void RateUsButton()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			AddFlurryLog("ER - Rate us");
			Application.OpenURL("market://details?id=com.example.junglejumpingkid");
		}
		else
		{
			InappPurchaseManager.manager.ShowEtceteraMessage("Not Connected", "Network not available!","OK");
		}
	}
	
	private void MoreGamesButton()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			AddFlurryLog("ER - Moregames");
			Application.OpenURL("http://games.example/api/jjk.php");
		}
		else
		{
			InappPurchaseManager.manager.ShowEtceteraMessage("Not Connected", "Network not available!","OK");
		}
	}
	
	
	private void FreeAppsButton()
	{
	}
	
	
	
	private void DailyChallengeButtonClickOnMainMenu()
	{
		DailyChallengeMenu.SetActive(true);
		MainMenu.SetActive(false);
		Bg.SetActive(true);
	}
	#endregion
	
	#region ManageProgressbar
	
	public  void MangeDailyMissionToken()
	{
		StartCoroutine(TweenMangeDailyMissionToken());
	}
	IEnumerator TweenMangeDailyMissionToken()
	{
		
		DailyMissionTokenHUD.SetActive(true);
		// DailyIndexVal is the number of letters earned. With ChalangeString ABCDE and index 2,
		// the label becomes [f3da0e]AB[-]CDE, which colours the first two letters. At index 5 the
		// whole word is coloured. Remove and Substring need the index to be between 0 and the
		// string length.
		if(PlayerPrefs.GetInt("DailyIndexVal")!=PlayerPrefs.GetString("ChalangeString").Length)
		{
			DailyTokenLabel.text="[f3da0e]"+PlayerPrefs.GetString("ChalangeString").Remove(PlayerPrefs.GetInt("DailyIndexVal"))+"[-]"+PlayerPrefs.GetString("ChalangeString").Substring(PlayerPrefs.GetInt("DailyIndexVal"));
		}
		else if(PlayerPrefs.GetInt("DailyIndexVal")==PlayerPrefs.GetString("ChalangeString").Length)
		{
			DailyTokenLabel.text="[f3da0e]"+PlayerPrefs.GetString("ChalangeString")+"[-]";
		}
		
		// Slides the banner to y 591.16 in 0.5 s, holds until 2 s after the start, slides it back
		// to y 724.35 and hides it one second later. WaitForSeconds runs on scaled time, so while
		// timeScale is 0 this sequence stalls.
		TweenPosition.Begin(DailyMissionTokenHUD.gameObject,0.5f,new Vector3(0,591.1597f,-47.87072f));
		yield return new WaitForSeconds(2.0f);
		TweenPosition.Begin(DailyMissionTokenHUD.gameObject,0.5f,new Vector3(0,724.3463f,-47.87072f));
		yield return new WaitForSeconds(1.0f);
		DailyMissionTokenHUD.SetActive(false);
	}
	
	public void ShowFirstProgressPowerImage(string power)
	{
		FirstProgressBar_Sprite.spriteName = power;
		
		_multiplyerIcon.SetActive(true);
		FirstProgressBar.SetActive(true);
		
	}
	
	public void ShowSecondProgressPowerImage(string secondpower)
	{
		SecondProgressBar_Sprite.spriteName = secondpower;
		_secondMultiplyerIcon.SetActive(true);
		SecondProgressBar.SetActive(true);
	}
	
	public void FirstProgressSliderUpdate(float x)
	{
		FirstSlider.sliderValue = x;
	}
	
	public void SecondProgressSliderUpdate(float x)
	{
		SecondSlider.sliderValue = x;
	}
	
	public void DeactiveFirstProgressBar()
	{
		_multiplyerIcon.SetActive(false);
		FirstProgressBar.SetActive(false);
		// Resets the slider to full, the top of its 0 to 1 range, so the next Show call starts
		// from 1.
		FirstSlider.sliderValue = 1f;
	}
	
	public void DeactiveSecondProgressBar()
	{
		_secondMultiplyerIcon.SetActive(false);
		SecondProgressBar.SetActive(false);
		SecondSlider.sliderValue = 1f;
	}
	
	
	#endregion
	#region "gameplay"
	//**************GAMEPLAY MENU***************
	public void PauseButtonClickOnGamePlay()
	{
		// CountDownScript keeps IsCountdownCompleted true while its countdown runs and sets it
		// false when the countdown ends, so a pause request during the resume countdown is
		// ignored.
		if(!CountDownScript.IsCountdownCompleted)
		{
			// timeScale stays at 0 until CountDownScript.DeactiveObject sets it back to 1.
			Time.timeScale =0;
			PlayerPrefs.SetInt("ForDistanceMission",1);
			GamePlayMenu.SetActive(false);
			GamePauseMenu.SetActive(true);
		}
	}
	#endregion
	#region "gamepause"
	//GAMEPAUSE
	private void ResumeButtonClickOnGamePause()
	{
		GamePauseMenu.SetActive(false);
		GamePlayMenu.SetActive(true);
		// timeScale is not restored here; the countdown panel restores it when it finishes.
		CountdownWindow();
	}
	private void OKButtonClick()
	{
		NoInternetHUD.SetActive(false);
	}
	
	void CountdownWindow()
	{
		CountDownWindow.SetActive(true);
	}
	
	private void HomeButtonClickOnGamePause()
	{
		Application.LoadLevel("JumpingKid");
	}
	#endregion
	#region "gameover"
	//GAMEOVER FUNCTION
	public void ActiveGameOverHUD(int score,int coin)
	{
		GameOverMenu.SetActive(true);
		GamePlayMenu.SetActive(false);
		GameOverScoreLabel.text = score.ToString();
		GameOverCoinsLabel.text = coin.ToString();
		GameOverTotalCoinsLabel.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
		// The interstitial ad is shown only for scores of 500 or more.
		if(score >= 500)
		{
			InappPurchaseManager.manager.ShowInterstitialAd();
		}
		
		if (FB.IsLoggedIn) {
			Dictionary<string,string> dict  = new Dictionary<string,string>();
			// The posted score is the saved SCORE value, not the score argument shown on the
			// label.
			dict["score"] = PlayerPrefs.GetInt("SCORE").ToString();
			FB.API("/me/scores",Facebook.HttpMethod.POST,  delegate(FBResult r){
				Debug.Log("Result: " + r.Text); } , dict  );
		}
	}
	
	private void HomeButtonClickOnGameOver()
	{
		Application.LoadLevel("JumpingKid");
	}
	
	private void TryAgainClickOnGameOver()
	{
		Application.LoadLevel("JumpingKid");
		// Start reads this flag in the reloaded scene and goes straight into play.
		PlayerPrefs.SetInt("GameRestart",1);
	}
	
	#endregion
	#region "tutorial"
	//sound on off
	//for Tutorial
	private void StartSound()
	{
		PlayerPrefs.SetString("setting_sound","on");
		PlayerPrefs.Save();
		foreach(AudioSource a in audioSources)
		{
			a.mute = false;
		}
		maincameraaudioref.Play();
	}
	
	private void StopSound()
	{
		PlayerPrefs.SetString("setting_sound","off");
		PlayerPrefs.Save();
		foreach(AudioSource a in audioSources)
		{
			a.mute = true;
		}
		maincameraaudioref.Stop();
	}
	
	public void DeactiveTutorialHUD()
	{
		if(TutorialHUD != null )
		{
			TutorialHUD.SetActive(false);
		}
	}
	
	#endregion
	
	public bool CheckInternet()
	{
		// Returns true for carrier data or local network reachability, and false when the network
		// is not reachable.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		return false;
	}
}
