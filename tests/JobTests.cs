/*
 * Plays the game end to end as a player would and checks each job through what the player can see.
 * Each test starts through the base class, which resets the engine, clears PlayerPrefs and
 * captures console output. The test then sends player commands with Do, which also fails the test
 * if the engine recorded any exception. It then reads label text, visibility, stored prefs and
 * printed device lines. Printed empties its buffer on each call, so each check sees only what was
 * printed since the previous call, and several tests call it once to discard earlier output.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of shared/jobs.md, driven as a player would drive it.</summary>
public class JobTests : GameTest
{
	/// <summary>From the main menu to the game-over screen: an obstacle comes 12 s into a run.</summary>
	protected void PlayUntilGameOver ()
	{
		// The 12.5 s wait passes the obstacle's 12 s mark. The 6.5 s after the hit outlasts the
		// save-me countdown, which Job08 shows still open at 5.5 s and closed by 6.5 s.
		Do ("click PlayButtonClickOnMainMenu", "wait 12.5", "hit Obstacle", "wait 6.5");
		Assert.True (Shown ("GameOverMenu"));
	}

	[Fact]
	public void Job01_SplashSetsTheGiftFlagAndLoadsTheMainScene4sLaterAndTheFirstStartGivesKeysAndPowerUps ()
	{
		// Registers and loads the splash scene directly rather than through Start, so the
		// first-start gifts are seen as they happen and not after boot.
		Scenes.Register ();
		Engine.LoadLevel ("Splash");
		// The 3.9 s and 0.2 s waits bracket the 4 s mark. At 3.9 s the splash is still loaded and
		// the gift flag is already set; at 4.1 s the main scene is loaded.
		Engine.Wait (3.9f);
		Assert.Equal ("Splash", Engine.SceneName);
		Assert.Equal (1, Pref ("GiftAccordingToDate"));
		Engine.Wait (0.2f);
		Assert.Equal ("JumpingKid", Engine.SceneName);
		Assert.Equal (5, Pref ("KeyReamining"));
		Assert.Equal (4, Pref ("SpecialPowerupCount"));
		Assert.Equal (1, Pref ("RateAppDialog"));
	}

	[Fact]
	public void Job02_MainMenuShowsCandiesRateDialogWinsKeysAndQuitsOnBack ()
	{
		// The appended prefs are stored after StartReturning's own, so RateButtonClick ends up 0
		// rather than 1 and the rate dialog can show again.
		StartReturning ("TotalGameCoins", 700, "RateAppDialog", 1, "RateButtonClick", 0);
		Assert.Equal ("700", Text ("MainMenu/TotalCoinsLabel"));
		Assert.Contains ("[ad] banner shown", Printed ());
		// Choosing Later only hides the dialog, and it returns on the next visit to the main menu.
		// Rating hides it for good, as the next round trip through the shop shows.
		Do ("click LaterButtonClick");
		Assert.False (Shown ("RateThisAppHUD"));
		Do ("click ShopButtonClickOnMainMenu", "back");
		Assert.True (Shown ("RateThisAppHUD"));
		Do ("click RateThisAppButtonClick", "click ShopButtonClickOnMainMenu", "back");
		Assert.False (Shown ("RateThisAppHUD"));
		// With no key stored, the two clicks leave two keys, and the no-ads toast is printed as
		// well.
		Do ("click WinDiamondButton", "click WinDiamondButton");
		Assert.Equal (2, Pref ("KeyReamining"));
		Assert.Contains ("[toast] Try again later.No Ads available", Printed ());
		// Back on the main menu asks to quit. Answering Yes requests the quit and ends the
		// analytics session.
		Do ("back");
		Assert.Contains ("Do you want to quit the game? [Yes] [No]", Printed ());
		Do ("answer Yes");
		Assert.True (Engine.QuitRequested);
		Assert.Contains ("[flurry] session ended", Printed ());
	}

	[Fact]
	public void Job03_MainMenuButtonsOpenTheirScreens ()
	{
		StartReturning ();
		// Maps each main-menu button to the screen it opens. The assertion message names the
		// screen, so a failure says which button went wrong.
		var screens = new Dictionary<string, string> {
			{ "ShopButtonClickOnMainMenu", "ShopMenu" }, { "HighScoreButtonClickOnMainMenu", "HighScorePanel" },
			{ "MissionButtonClickOnMainMenu", "MissionMenu" }, { "OurGangButtonClickOnMainMenu", "OurGangMenu" },
			{ "SettingButtonClickOnMainMenu", "SettingMenu" }, { "DailyChallengeButtonClickOnMainMenu", "DailyChallengeMenu" }
		};
		foreach (var button in screens) {
			Do ("click " + button.Key);
			Assert.True (Shown (button.Value), button.Value);
			Assert.False (Shown ("MainMenu"));
			Do ("back");
			Assert.True (Shown ("MainMenu"));
		}
		Do ("click PlusButtonClickOnMainMenu");
		Assert.True (Shown ("ShopMenu/StoreGrid/StoreShop"));
		Do ("back", "click RateUsButton", "click MoreGamesButton");
		Assert.Contains ("[url] market://details?id=", Printed ());
		// Switching the network to none makes the same button alert instead of opening the store
		// link.
		Do ("net none", "click MoreGamesButton");
		Assert.Contains ("[alert] Not Connected: Network not available! [OK]", Printed ());
	}

	[Fact]
	public void Job04_DailyGiftOnANewDayAndTheMondayReset ()
	{
		// Storing yesterday's date as DailyDate makes today a new day, so the daily gift shows.
		// Collecting it adds 500 candies, taking the stored 100 to 600 in both the pref and the
		// label.
		StartReturning ("DailyDate", DateTime.Now.AddDays (-1).ToShortDateString (), "TotalGameCoins", 100, "Tuesday", 1, "UpdateDailyChallengeObject", 1);
		Assert.True (Shown ("GiftDailyCoinHUD"));
		Do ("click GiftDailyCoins");
		Assert.Equal (600, Pref ("TotalGameCoins"));
		Assert.Equal ("600", Text ("MainMenu/TotalCoinsLabel"));
		Assert.False (Shown ("GiftDailyCoinHUD"));
		// The weekly challenge flags are cleared only on a Monday, so Tuesday's flag reads 0 on a
		// Monday and keeps its stored 1 on any other day.
		Assert.Equal (DateTime.Now.DayOfWeek == DayOfWeek.Monday ? 0 : 1, Pref ("Tuesday"));
		// After the flag is set again, a second visit to the main menu leaves it at 1 and shows no
		// gift, so both the reset and the gift happen once per day.
		PlayerPrefs.SetInt ("Tuesday", 1);
		Do ("click ShopButtonClickOnMainMenu", "back");
		Assert.Equal (1, Pref ("Tuesday"));
		Assert.False (Shown ("GiftDailyCoinHUD"));
	}

	[Fact]
	public void Job05_ARunStartsWithTheTutorialThenSpawnsAndScoresPickups ()
	{
		Start ();
		// Start with no prefs is a first start, so the rate dialog is dismissed first. The
		// tutorial is not done yet, and its panel must appear between 4.9 s and 5.1 s of the run.
		Do ("click LaterButtonClick", "click PlayButtonClickOnMainMenu", "wait 4.9");
		Assert.False (Shown ("TutorialHUD"));
		Do ("wait 0.2");
		Assert.True (Shown ("TutorialHUD"));
		Assert.Equal (0, Pref ("TutorailCompleted"));
		// After 16 more seconds the tutorial has closed and is stored as completed. About 21 s of
		// running gives a score of 210 to 215.
		Do ("wait 16");
		Assert.False (Shown ("TutorialHUD"));
		Assert.Equal (1, Pref ("TutorailCompleted"));
		int score = int.Parse (Text ("GamePlayMenu/ScoreLabel"));
		Assert.InRange (score, 210, 215);
		Do ("wait 6", "hit Coin", "hit Token", "hit Magnet");
		Assert.Equal ("1", Text ("GamePlayMenu/CoinsLabel"));
		Assert.Equal (1, Pref ("DailyIndexVal"));
		Assert.True (Shown ("DailyMissionTokenHUD"));
		Assert.True (Shown ("GamePlayMenu/FirstProgressBar"));
		// Across the next 6 s and the three pickups, the score rises by 59 to 62. The coin counts
		// 1, the token advances the daily index to 1 and shows its panel, and the magnet shows the
		// first progress bar.
		Assert.InRange (int.Parse (Text ("GamePlayMenu/ScoreLabel")), score + 59, score + 62);
		Do ("wait 6", "hit Obstacle");
		Assert.True (Shown ("SaveMeHUD"));
	}

	[Fact]
	public void Job06_SpecialPowerUpsSpendOneAndRunForTheirUpgradedTime ()
	{
		// Two special power-ups are stored and the magnet is at upgrade level 1. Using the magnet
		// spends one, which leaves the count label at 1.
		StartReturning ("SpecialPowerupCount", 2, "MAGNET", 1);
		Do ("click PlayButtonClickOnMainMenu", "click MagnetSpecialPowerup");
		Assert.Equal ("1", Text ("GamePlayMenu/PowerupCountLabel"));
		Assert.True (Shown ("GamePlayMenu/FirstProgressBar"));
		Do ("wait 6");
		// Six seconds in, the bar is near half, and it is gone after 12.1 s. So the upgraded
		// magnet runs for about 12 s, with the bar falling roughly 1/12 per second.
		Assert.InRange (Find ("GamePlayMenu/FirstProgressBar").GetComponent<UISlider> ().sliderValue, 0.45f, 0.55f);
		Do ("wait 6.1");
		Assert.False (Shown ("GamePlayMenu/FirstProgressBar"));
		Do ("click ShieldSpecialPowerup");
		Assert.True (Find ("Player").GetComponent<NinjaJumpScript> ().ActiveShild);
		Assert.True (Shown ("GamePlayMenu/SecondProgressBar"));
		// The shield spends the last power-up and turns on. With the count at 0, the rocket click
		// neither activates the rocket nor lowers the count below 0.
		Do ("click RocketSpecialPowerup");
		Assert.Equal (0, Pref ("SpecialPowerupCount"));
		Assert.False (Find ("Player").GetComponent<NinjaJumpScript> ().ActiveRocket);
	}

	[Fact]
	public void Job07_PauseStopsTimeAndResumeCountsDownBeforeRestartingIt ()
	{
		StartReturning ();
		// Pausing sets the time scale to 0. The score label is then unchanged over a 2 s wait, and
		// the sound toggle still works and is saved while paused.
		Do ("click PlayButtonClickOnMainMenu", "wait 1", "click PauseButtonClickOnGamePlay");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("GamePauseMenu"));
		Assert.Equal ("- 1", Text ("GamePauseMenu/MissionNoLabel"));
		Assert.StartsWith ("Next Challenge in", Text ("GamePauseMenu/NextChallengeTimeLabel"));
		string score = Text ("GamePlayMenu/ScoreLabel");
		Do ("click SoundButton", "wait 2");
		Assert.Equal (score, Text ("GamePlayMenu/ScoreLabel"));
		Assert.Equal ("off", PlayerPrefs.GetString ("setting_sound"));
		// Resume starts a countdown that keeps time stopped. It is still open at 2 s and closed
		// with time back at 1 by 3.5 s.
		Do ("click ResumeButtonClickOnGamePause", "wait 2");
		Assert.True (Shown ("CountDownWindow"));
		Assert.Equal (0, Time.timeScale);
		Do ("wait 1.5");
		Assert.False (Shown ("CountDownWindow"));
		Assert.Equal (1, Time.timeScale);
		Do ("back");
		Assert.True (Shown ("GamePauseMenu"));
		// The back key during play pauses the game. So does the pause command, even in a fresh run
		// started from the home screen.
		Do ("click HomeButtonClickOnGamePause", "click PlayButtonClickOnMainMenu", "pause");
		Assert.True (Shown ("GamePauseMenu"));
	}

	[Fact]
	public void Job08_SaveMeEmptiesInAbout6sThenGameOverStoresTheRun ()
	{
		// Stores a logged-in Facebook session and a best score of 100. The run of about 50 s must
		// beat that score, and its result is then posted.
		StartReturning ("TotalGameCoins", 100, "SCORE", 100, "IsFBLoggedIn", 1, "FB_SESSION", "100001", "FirstLogin", 1);
		Do ("click PlayButtonClickOnMainMenu", "wait 50", "hit Coin", "hit Obstacle", "wait 5.5");
		Assert.True (Shown ("SaveMeHUD"));
		Assert.False (Shown ("GameOverMenu"));
		// Discards earlier output so the later Contains check proves the score was posted at game
		// over.
		Printed ();
		Do ("wait 1");
		Assert.False (Shown ("SaveMeHUD"));
		Assert.True (Shown ("GameOverMenu"));
		int score = int.Parse (Text ("GameOverMenu/GameOverScoreLabel"));
		// About 50 s of running scores 500 to 505, which becomes the new best score. The one coin
		// gives 100 + 1 = 101 candies in total.
		Assert.InRange (score, 500, 505);
		Assert.Equal (score, Pref ("SCORE"));
		Assert.Equal ("1", Text ("GameOverMenu/GameOverCoinsLabel"));
		Assert.Equal ("101", Text ("GameOverMenu/GameOverTotalCoinsLabel"));
		Assert.Equal (1, Pref ("FirstSubMission"));
		Assert.Equal (2, Pref ("interstitialCounter"));
		Assert.Contains ("[facebook] score " + score + " posted", Printed ());
	}

	[Fact]
	public void Job09_KeysAreBoughtWithCandiesOrTheNotEnoughPanelShows ()
	{
		// With 16000 candies and 1 key, buying the smaller pack adds 5 keys for 6000 candies,
		// giving 6 keys and 10000 candies, and opens the save-me panel.
		StartReturning ("TotalGameCoins", 16000, "KeyReamining", 1);
		Do ("open BuyDiamondHUD", "click BuySeventyDiamondButton");
		Assert.Equal (6, Pref ("KeyReamining"));
		Assert.Equal (10000, Pref ("TotalGameCoins"));
		Assert.True (Shown ("SaveMeHUD"));
		Assert.False (Shown ("BuyDiamondHUD"));
		// The larger pack costs more than the remaining 10000 candies, so the not-enough panel
		// opens and neither the keys nor the candies change.
		Do ("close SaveMeHUD", "open BuyDiamondHUD", "click BuyThreeHundredDiamondButton");
		Assert.True (Shown ("NotEnoughCandiesHUD"));
		Assert.Equal (6, Pref ("KeyReamining"));
		Assert.Equal (10000, Pref ("TotalGameCoins"));
		// Confirming the test purchase adds 25 keys without charging candies, giving 6 + 25 = 31.
		Do ("close NotEnoughCandiesHUD", "close BuyDiamondHUD", "open TestBuyHUD", "click OkButton");
		Assert.Equal (31, Pref ("KeyReamining"));
		Assert.True (Shown ("SaveMeHUD"));
		Do ("close SaveMeHUD", "open AfterSaveHUD", "click BuyButtonOnClick");
		Assert.True (Shown ("BuyDiamondHUD"));
		Assert.False (Shown ("AfterSaveHUD"));
	}

	[Fact]
	public void Job10_GameOverScreenLogsInSharesSwitchesTabsAndTriesAgain ()
	{
		// Logging in on the game-over screen gives 5000 candies, so 100 becomes 5100, and it fills
		// the leaderboard's first row.
		StartReturning ("TotalGameCoins", 100);
		PlayUntilGameOver ();
		Do ("click OnFBLoginClicked");
		Assert.Equal (5100, Pref ("TotalGameCoins"));
		Assert.Equal ("Alexandra Long", Text ("GameOverMenu/FaceBookScoreHUD/LeaderBoardHUD/RootGrid/0/Name"));
		Do ("click DisplayFacebookScoreHUD");
		Assert.Contains ("[alert] Score Posted: Score successfully submitted on FB [OK]", Printed ());
		Do ("click DisplayGlobalScoreHUD");
		Assert.True (Shown ("GameOverMenu/GlobalScoreHUD"));
		// After switching to the global tab, the Facebook tab button reverts to its normal sprite
		// and its colour-marked label.
		Assert.Equal ("Facebook_Normal", Find ("GameOverMenu/FacebookScoreButton/Background").GetComponent<UISprite> ().spriteName);
		Assert.Equal ("[f3da0e]Score[-]", Text ("GameOverMenu/FacebookScoreButton/Label"));
		Do ("net none", "click OnFBLoginClicked");
		Assert.Contains ("[alert] No Internet Connection", Printed ());
		// Try Again restarts play, which is running again 0.1 s later.
		Do ("net wifi", "click TryAgainClickOnGameOver", "wait 0.1");
		Assert.True (Shown ("GamePlayMenu"));
		Assert.Equal (GameState.GameRunning, Find ("GameManager").GetComponent<MainScript> ().gameState);
	}

	[Fact]
	public void Job10_GameOverScreenHomeAndShop ()
	{
		StartReturning ();
		PlayUntilGameOver ();
		// The shop opened from game over replaces the game-over screen. The second run checks that
		// back from that shop still leads to a playable game.
		Do ("click PurchaseCoinButtonClickOnGameOver");
		Assert.True (Shown ("ShopMenu"));
		Assert.False (Shown ("GameOverMenu"));
		Do ("back");
		PlayUntilGameOver ();
		Do ("click HomeButtonClickOnGameOver");
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void Job11_ShopTabsAndClosingTheShop ()
	{
		StartReturning ();
		Do ("click ShopButtonClickOnMainMenu", "click GetCandiesButtonClickOnStoreShop");
		Assert.True (Shown ("ShopMenu/StoreGrid/GetCandiesShop"));
		Assert.Equal ("Get Candies", Text ("ShopMenu/TopTextLabel"));
		Do ("click ExtraButtonClickOnStoreShop");
		Assert.True (Shown ("ShopMenu/StoreGrid/ExtraShop"));
		Do ("click StoreButtonClickOnStoreShop");
		Assert.True (Shown ("ShopMenu/StoreGrid/StoreShop"));
		Do ("click BoostButtonClickOnStoreShop");
		Assert.True (Shown ("ShopMenu/StoreGrid/BoostShop"));
		Assert.False (Shown ("ShopMenu/StoreGrid/StoreShop"));
		Do ("click HomeButtonClickOnStoreShop");
		Assert.True (Shown ("MainMenu"));
		// Opening the keys panel over the shop and then pressing back closes the shop but leaves
		// that panel up, not the main menu.
		Do ("click ShopButtonClickOnMainMenu", "open BuyDiamondHUD", "back");
		Assert.False (Shown ("ShopMenu"));
		Assert.True (Shown ("BuyDiamondHUD"));
		Assert.False (Shown ("MainMenu"));
	}

	[Fact]
	public void Job12_StoreUpgradesSpecialPowerUpSkipsLikesAndPacks ()
	{
		// With 4000 candies, the first magnet upgrade costs 500, leaving 3500. It is recorded as
		// spent, raises the next price to 1000 and moves the level slider to 0.16.
		StartReturning ("TotalGameCoins", 4000);
		Do ("click ShopButtonClickOnMainMenu", "click DeductCoinsForMagnet");
		Assert.Equal (1, Pref ("MAGNET"));
		Assert.Equal (3500, Pref ("TotalGameCoins"));
		Assert.Equal (500, Pref ("SpendCoin"));
		Assert.Equal ("1000", Text ("ShopMenu/StoreGrid/BoostShop/Magnet/Price"));
		Assert.Equal (0.16f, Find ("ShopMenu/StoreGrid/BoostShop/Magnet/Level").GetComponent<UISlider> ().sliderValue);
		Assert.Equal ("3500", Text ("ShopMenu/TotalUserCoins"));
		Do ("click ExtraButtonClickOnStoreShop", "click SpecialPowerupOnClick");
		Assert.Equal (1, Pref ("SpecialPowerupCount"));
		Assert.Equal (2500, Pref ("TotalGameCoins"));
		// The special power-up costs 1000, taking 3500 to 2500. Skipping the first submission
		// costs 2000, leaving 500, and hides its skip button.
		Do ("click SkippedMission_FirstOnClick");
		Assert.Equal (1, Pref ("FirstSubMission"));
		Assert.Equal (500, Pref ("TotalGameCoins"));
		Assert.False (Shown ("ShopMenu/StoreGrid/ExtraShop/SpecialPowerPanel/FirstSkipMission"));
		// With 500 candies the second skip charges nothing and opens the store tab instead.
		Do ("click SkippedMission_SecondOnClick");
		Assert.Equal (500, Pref ("TotalGameCoins"));
		Assert.True (Shown ("ShopMenu/StoreGrid/StoreShop"));
		// The two Facebook clicks and the Twitter click together add 2000, taking 500 to 2500. The
		// Facebook button then reads Liked.
		Do ("click GetCandiesButtonClickOnStoreShop", "click FacebookLikeButtonOnClick", "click FacebookLikeButtonOnClick", "click twitter_LikeButtonClick");
		Assert.Equal (2500, Pref ("TotalGameCoins"));
		Assert.Equal ("Liked", Text ("ShopMenu/StoreGrid/GetCandiesShop/FacebookLikeButton/Label"));
		Do ("click StoreButtonClickOnStoreShop", "click stackofcandies_BuyButtonOnClick");
		// An unpaid purchase is printed as such. The bunch pack's price stays at 2.25$, the price
		// Job20 also shows beside a listed one.
		Assert.Contains ("[billing] candies_10k: not paid for", Printed ());
		Assert.Equal ("2.25$", Text ("ShopMenu/StoreGrid/StoreShop/BunchOfCandies/Price"));
		// Offline, the remove-ads purchase shows the no-internet panel and never reaches billing.
		Do ("net none", "click removeAds_BuyButtonOnClick");
		Assert.True (Shown ("NoInternetHUD"));
		Assert.DoesNotContain ("[billing] no_adverts", Printed ());
	}

	[Fact]
	public void Job13_CharacterShopShowsTheCentredCharacterAndBuysOrSelects ()
	{
		// Centring a character in the list shows only that character's model 0.1 s later.
		StartReturning ("TotalGameCoins", 25000);
		Do ("click OurGangButtonClickOnMainMenu", "center BoogyItem", "wait 0.1");
		Assert.True (Shown ("OurGangMenu/BoogyCharacter"));
		Assert.False (Shown ("OurGangMenu/OogaBugaCharacter"));
		// Buying Boogy costs 20000, taking 25000 to 5000. It is stored as purchased, its button
		// turns to Select and its tick shows.
		Do ("click SelectBoogyCharacter");
		Assert.Equal (5000, Pref ("TotalGameCoins"));
		Assert.Equal ("purchased", PlayerPrefs.GetString ("purchaseBoogy"));
		Assert.Equal ("Select", Text ("BoogyButton"));
		Assert.True (Shown ("BoogyTick"));
		// Selecting another character stores texture 0 and clears Boogy's tick. Reselecting the
		// owned Boogy charges nothing and stores texture 2.
		Do ("click SelectOogaBugaCharacter");
		Assert.Equal (0, Pref ("PlayerTexture"));
		Assert.False (Shown ("BoogyTick"));
		Do ("click SelectBoogyCharacter");
		Assert.Equal (5000, Pref ("TotalGameCoins"));
		Assert.Equal (2, Pref ("PlayerTexture"));
		// Oozie costs more than the remaining 5000, so the buy-candies panel opens and nothing is
		// charged.
		Do ("click SelectOozieCharacter");
		Assert.True (Shown ("PurchaseCoinsPanel"));
		Assert.Equal (5000, Pref ("TotalGameCoins"));
		Do ("close PurchaseCoinsPanel", "click HomeButton");
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void Job14_PurchaseCandiesPromptSelectOpensTheStoreAndCancelCloses ()
	{
		StartReturning ();
		// A returning player here has no candies stored, so any purchase opens the prompt. Cancel
		// keeps the character shop, while Select leaves it for the store tab.
		Do ("click OurGangButtonClickOnMainMenu", "click SelectOozieCharacter", "click CancelButtonOnClick");
		Assert.False (Shown ("PurchaseCoinsPanel"));
		Assert.True (Shown ("OurGangMenu"));
		Do ("click SelectBoogyCharacter", "click SelectButtonOnClick");
		Assert.False (Shown ("PurchaseCoinsPanel"));
		Assert.False (Shown ("OurGangMenu"));
		Assert.True (Shown ("ShopMenu/StoreGrid/StoreShop"));
	}

	[Fact]
	public void Job15_HighScoreScreenWithTheFacebookLeaderboard ()
	{
		// The best score label shows the stored 700. Logging in adds 5000, taking 10 to 5010, and
		// fills rows with rank, name, score and a picture texture.
		StartReturning ("SCORE", 700, "TotalGameCoins", 10);
		Do ("click HighScoreButtonClickOnMainMenu");
		Assert.Equal ("700", Text ("HighScorePanel/BestScoreLabel"));
		Do ("click OnFBLoginClicked", "wait 0.1");
		Assert.Equal (5010, Pref ("TotalGameCoins"));
		var row = "HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid/";
		Assert.Equal ("1", Text (row + "0/Rank"));
		Assert.Equal ("Alexandra Long", Text (row + "0/Name"));
		Assert.Equal ("1200", Text (row + "0/Score"));
		Assert.Equal ("Sam", Text (row + "2/Name"));
		Assert.NotNull (Find (row + "2/Picture").GetComponent<UITexture> ().material.mainTexture);
		// Clears output so the next Contains check proves the second login click posted the score.
		Printed ();
		Do ("click OnFBLoginClicked");
		Assert.Contains ("[facebook] score 700 posted", Printed ());
		// A second login click must not add rows: the grid still holds four.
		Assert.Equal (4, Find (row.TrimEnd ('/')).transform.childCount);
		Do ("click DisplayGlobalScoreHUD");
		Assert.True (Shown ("HighScorePanel/GlobalScoreHUD"));
		Do ("click DisplayFacebookScoreHUD");
		Assert.True (Shown ("HighScorePanel/FaceBookScoreHUD"));
		Do ("net none", "click OnFBLoginClicked");
		Assert.Contains ("[alert] Not Connected: Network not available! [OK]", Printed ());
		Do ("click HomeButtonClickOnHighScoreMenu");
		Assert.True (Shown ("MainMenu"));
		Do ("click HighScoreButtonClickOnMainMenu", "click StoreButtonClickOnHighScoreMenu");
		Assert.True (Shown ("ShopMenu"));
		Assert.False (Shown ("HighScorePanel"));
	}

	[Fact]
	public void Job16_FacebookLoginStoresTheProfilePostsTheScoreAndMeetsTheFriendSubMission ()
	{
		// Logging in stores the Facebook profile and posts the stored best score of 400.
		StartReturning ("SCORE", 400);
		Do ("click HighScoreButtonClickOnMainMenu", "click OnFBLoginClicked");
		Assert.Equal ("Sam", PlayerPrefs.GetString ("NAME"));
		Assert.Equal ("100001", PlayerPrefs.GetString ("FB_ID"));
		Assert.Equal ("sam@example.com", PlayerPrefs.GetString ("EMAIL"));
		Assert.Equal ("https://graph.example/100001/picture", PlayerPrefs.GetString ("PICTURE"));
		Assert.Contains ("[facebook] score 400 posted", Printed ());
		var scores = FaceBookAPI.fbmanager.FriendScoreDataList.ConvertAll (u => u.score);
		// Friend scores come back sorted high to low with the player's 400 among them, and that
		// meets the friend submission.
		Assert.Equal (new[] { 1200, 800, 400, 300 }, scores);
		Assert.Equal (1, Pref ("ThirdSubMission"));
		Do ("click UserLogout");
		Assert.False (FB.IsLoggedIn);
		Assert.Contains ("[facebook] logged out", Printed ());
	}

	[Fact]
	public void Job17_MissionsShowTheirNumberAndSkipsCompleteOne ()
	{
		// With the first two submissions done, the mission screen shows mission 1 and its 500
		// reward. In the shop only the third skip button is left.
		StartReturning ("FirstSubMission", 1, "SecSubMission", 1, "TotalGameCoins", 2000);
		Do ("click MissionButtonClickOnMainMenu");
		Assert.Equal ("- 1", Text ("MissionMenu/CenterObj/MissionNoLabel"));
		Assert.Equal ("500", Text ("MissionMenu/CenterObj/RewardCoinsLabel"));
		Do ("back", "click ShopButtonClickOnMainMenu", "click ExtraButtonClickOnStoreShop");
		Assert.False (Shown ("FirstSkipMission"));
		Assert.False (Shown ("SecondSkipMission"));
		Assert.True (Shown ("ThirdSkipMission"));
		Assert.Equal ("Skip Submission 3 of\nMission 1", Text ("ThirdSkipMission/Label"));
		// The third skip costs 1500, taking 2000 to 500. It completes the mission, raising the
		// mission counter to 1, and the submissions start over, so the mission screen then shows
		// mission 2.
		Do ("click SkippedMission_ThreeOnClick");
		Assert.Equal (500, Pref ("TotalGameCoins"));
		Assert.Equal (1, Pref ("MissionJum"));
		Assert.Equal (0, Pref ("FirstSubMission"));
		Do ("back", "click MissionButtonClickOnMainMenu");
		Assert.Equal ("- 2", Text ("MissionMenu/CenterObj/MissionNoLabel"));
	}

	[Fact]
	public void Job18_DailyChallengeShowsTheWordTodayTheRewardAndCompletion ()
	{
		// Today's challenge word is JUMP with 3 letters collected, and DailyIndexVal is 3.
		StartReturning ("ChalangeDate", DateTime.Now.ToShortDateString (), "ChalangeString", "JUMP", "DailyIndexVal", 3, "TotalGameCoins", 0);
		Do ("click DailyChallengeButtonClickOnMainMenu");
		// The first 3 letters are in highlight markup and the rest plain, with no Completed text
		// and today's column labelled Today.
		Assert.Equal ("[f3da0e]JUM[-]P", Text ("DailyChallengeMenu/DailyChallengeMissionLabel"));
		Assert.Equal ("", Text ("DailyChallengeMenu/CompletedLabel"));
		Assert.Equal ("Today", Text ("DailyChallengeMenu/" + DateTime.Now.DayOfWeek + "/Label"));
		Assert.Equal ("500", Text ("DailyChallengeMenu/DailyCoinLabel"));
		Assert.StartsWith ("Next Challenge in\nTime : [f3da0e]", Text ("DailyChallengeMenu/NextChallengeTimeLabel"));
		// A token picked up 4.1 s into the run collects the last letter. That marks today's
		// challenge done and pays the 500 reward.
		Do ("back", "click PlayButtonClickOnMainMenu", "wait 4.1", "hit Token");
		Assert.Equal (1, Pref (DateTime.Now.DayOfWeek.ToString ()));
		Assert.Equal (500, Pref ("TotalGameCoins"));
		Do ("click PauseButtonClickOnGamePlay", "click HomeButtonClickOnGamePause", "click DailyChallengeButtonClickOnMainMenu");
		Assert.Equal ("[f3da0e]JUMP[-]", Text ("DailyChallengeMenu/DailyChallengeMissionLabel"));
		Assert.Equal ("Completed", Text ("DailyChallengeMenu/CompletedLabel"));
		Assert.Equal ("large-candy-bar", Find ("DailyChallengeMenu/" + DateTime.Now.DayOfWeek + "/Candy").GetComponent<UISprite> ().spriteName);
	}

	[Fact]
	public void Job19_SettingsSoundVibrationLanguageStoreAndHome ()
	{
		StartReturning ();
		// The main camera's audio source plays the music. The sound button mutes and stops it, and
		// clicking again unmutes and plays it.
		var music = Find ("Main Camera").GetComponent<AudioSource> ();
		Do ("click SettingButtonClickOnMainMenu", "click SoundButton");
		Assert.Equal ("off", PlayerPrefs.GetString ("setting_sound"));
		Assert.True (music.mute);
		Assert.False (music.isPlaying);
		Assert.Equal ("Sound Off", Text ("SettingMenu/SoundButton/Label"));
		Do ("click SoundButton");
		Assert.False (music.mute);
		Assert.True (music.isPlaying);
		Do ("click VibrateButton");
		Assert.Equal ("off", PlayerPrefs.GetString ("vibrate"));
		Assert.Equal ("Vibration Off", Text ("VibrateButton/Label"));
		Do ("click LanguageButtonClickOnSettingMenu");
		Assert.True (Shown ("LanguageMenu"));
		Do ("click CrossButtonClickOnLanguageMenu");
		Assert.True (Shown ("SettingMenu"));
		Do ("click HomeButtonClickOnSettingMenu");
		Assert.True (Shown ("MainMenu"));
		Do ("click SettingButtonClickOnMainMenu", "click StoreButtonClickOnSettingMenu");
		Assert.True (Shown ("ShopMenu"));
	}

	[Fact]
	public void Job20_OnePersistentManagerForAdsBillingAnalyticsAndAlerts ()
	{
		StartReturning ();
		// At boot the listed price of the 10k pack is saved with its local format, and the store
		// label later shows that saved text.
		Assert.Equal ("1,19 €", PlayerPrefs.GetString ("SKU_candies_10k"));
		string started = Printed ();
		Assert.Contains ("[ad] banner created", started);
		Assert.Contains ("[billing] set up", started);
		Assert.Contains ("[billing] 3 of 6 products listed", started);
		Assert.Contains ("[flurry] session started", started);
		var manager = InappPurchaseManager.manager;
		Do ("click PlusButtonClickOnMainMenu");
		Assert.Equal ("1,19 €", Text ("StackOfCandies/Price"));
		Assert.Equal ("2.25$", Text ("BunchOfCandies/Price"));
		Do ("back");
		Assert.Same (manager, InappPurchaseManager.manager);
		// A second manager object is destroyed within 0.1 s while the first survives. The boolean
		// checks rely on a destroyed object converting to false.
		var copy = new GameObject ("InappPurchaseManager").AddComponent<InappPurchaseManager> ();
		Do ("wait 0.1");
		Assert.False (copy);
		Assert.True (manager);
		manager.AddFlurryLog ("plain");
		manager.AddFlurryLogWithParameters ("with", new Dictionary<string, string> { { "key", "value" } });
		manager.ShowEtceteraMessage ("Title", "Message", "OK");
		string printed = Printed ();
		Assert.Contains ("[flurry] plain", printed);
		Assert.Contains ("[flurry] with {\"key\":\"value\"}", printed);
		Assert.Contains ("[alert] Title: Message [OK]", printed);
	}

	[Fact]
	public void Job21_TheLeaderboardPanelKeepsTheScreenAwake ()
	{
		// The screen follows the system's sleep setting until the Facebook leaderboard opens after
		// login, which keeps it awake.
		StartReturning ();
		Assert.Equal (SleepTimeout.SystemSetting, Screen.sleepTimeout);
		Do ("click HighScoreButtonClickOnMainMenu", "click OnFBLoginClicked", "wait 0.1");
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains ("[device] screen stays on", Printed ());
	}
}
