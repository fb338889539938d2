/*
 * Checks game rules through scripted play, one fact per test. Each test seeds saved prefs through
 * the GameTest helpers, drives the UI with named click, back, wait, net and hit steps, then
 * asserts on pref values, label text, shown objects and printed log lines. Every test starts its
 * own session, so none depends on another's state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void UpgradePriceIsFiveHundredPerLevelShownAs3500From4000OnAndTooFewCandiesOpenTheStoreTab ()
	{
		// The expected prices fit 500 times one more than the level: level 5 gives 3000, level 6
		// gives 3500, and level 7 would give 4000 but is expected to show 3500.
		StartReturning ("Boost", 5, "SHIELD", 6, "MAGNET", 7, "TotalGameCoins", 2000);
		Do ("click ShopButtonClickOnMainMenu");
		Assert.Equal ("3000", Text ("BoostShop/Boost/Price"));
		Assert.Equal ("3500", Text ("BoostShop/Shield/Price"));
		Assert.Equal ("3500", Text ("BoostShop/Magnet/Price"));
		Assert.Equal (0.7f, Find ("BoostShop/Boost/Level").GetComponent<UISlider> ().sliderValue);
		// A shield at level 6 costs 3500 against 2000 coins, so the purchase must leave the level
		// and coins as they were and open the store tab instead.
		Do ("click DeductCoinsForShield");
		Assert.Equal (6, Pref ("SHIELD"));
		Assert.Equal (2000, Pref ("TotalGameCoins"));
		Assert.True (Shown ("ShopMenu/StoreGrid/StoreShop"));
	}

	[Fact]
	public void PowerTimesFollowTheUpgradeLevels ()
	{
		StartReturning ("MAGNET", 2, "SHIELD", 1);
		var main = Find ("GameManager").GetComponent<MainScript> ();
		// The expected times fit 10 plus 2 per level: magnet level 2 gives 14, shield level 1
		// gives 12, and boost with no saved level gives 10.
		Assert.Equal (14, main.MagnetTime);
		Assert.Equal (12, main.ShieldTime);
		Assert.Equal (10, main.BoostTime);
		Do ("click ShopButtonClickOnMainMenu");
		// Level 0 costs 500 under the same price rule, so exactly 500 coins must allow one boost
		// upgrade, raising the boost time to 12.
		PlayerPrefs.SetInt ("TotalGameCoins", 500);
		Do ("click DeductCoinsForBoost");
		Assert.Equal (12, main.BoostTime);
	}

	[Fact]
	public void TheFirstLoginBonusIsGivenOnce ()
	{
		StartReturning ("FirstLogin", 1, "TotalGameCoins", 100);
		// FirstLogin is already 1, so the login must not add coins or print a toast.
		Do ("click HighScoreButtonClickOnMainMenu", "click OnFBLoginClicked");
		Assert.Equal (1, Pref ("IsFBLoggedIn"));
		Assert.Equal (100, Pref ("TotalGameCoins"));
		Assert.DoesNotContain ("[toast]", Printed ());
	}

	[Fact]
	public void ASecondStartRestoresTheFacebookSessionAndOfflineShowsTheStoredScore ()
	{
		StartReturning ("IsFBLoggedIn", 1, "FB_SESSION", "100001", "SCORE", 250);
		Assert.True (FB.IsLoggedIn);
		Assert.Contains ("[facebook] score 250 posted", Printed ());
		// With the network off, the login HUD is expected instead of the leaderboard, and the best
		// score comes from the stored SCORE.
		Do ("net none", "click HighScoreButtonClickOnMainMenu");
		Assert.True (Shown ("FBLoginHUD"));
		Assert.False (Shown ("FBLeaderBoardHUD"));
		Assert.Equal ("250", Text ("HighScorePanel/BestScoreLabel"));
	}

	[Fact]
	public void AnExpiredSessionLeavesTheLeaderboardEmpty ()
	{
		// No FB_SESSION is seeded, so the saved login flag alone is not enough to fill the
		// leaderboard.
		StartReturning ("IsFBLoggedIn", 1);
		Do ("click HighScoreButtonClickOnMainMenu");
		Assert.False (Shown ("FBLeaderBoardHUD"));
	}

	[Fact]
	public void TheInterstitialIsAskedForOnTheFifthMenuOpeningAndShownOnTheSixth ()
	{
		StartReturning ();
		// The loop makes openings two to four, which means the start itself is counted as the
		// first opening.
		for (int opening = 2; opening <= 4; opening++)
			Do ("click ShopButtonClickOnMainMenu", "back");
		// The output so far is read and dropped, so the check after the fifth opening sees only
		// what that opening printed.
		Printed ();
		Do ("click ShopButtonClickOnMainMenu", "back");
		Assert.Equal (5, Pref ("interstitialCounter"));
		Assert.DoesNotContain ("[ad] interstitial shown", Printed ());
		Do ("click ShopButtonClickOnMainMenu", "back");
		Assert.Equal (0, Pref ("interstitialCounter"));
		Assert.Contains ("[ad] interstitial shown", Printed ());
	}

	[Fact]
	public void TheCountdownHoldsTimeAndRefusesAPauseUntilItEnds ()
	{
		StartReturning ();
		// One second after resuming, the countdown is still running and its second label is
		// showing.
		Do ("click PlayButtonClickOnMainMenu", "click PauseButtonClickOnGamePlay", "click ResumeButtonClickOnGamePause", "wait 1");
		Assert.True (Shown ("CountDownWindow/Label2"));
		Do ("click PauseButtonClickOnGamePlay");
		Assert.False (Shown ("GamePauseMenu"));
		// At 3.2 seconds in total the countdown has ended, time runs at normal speed, and pausing
		// works again.
		Do ("wait 2.2");
		Assert.Equal (1, Time.timeScale);
		Do ("click PauseButtonClickOnGamePlay");
		Assert.True (Shown ("GamePauseMenu"));
	}

	[Fact]
	public void FriendsWithoutScoresAreSkippedAndThePlayerComesAfterAnEqualFriend ()
	{
		StartReturning ("SCORE", 300);
		// Friend 2 has no scores entry and must be dropped; the player's 300 ties with Eve and is
		// expected after her.
		var users = new fbjson ("{\"data\":[{\"id\":\"1\",\"scores\":{\"data\":[{\"score\":300,\"user\":{\"name\":\"Eve\",\"id\":\"1\"}}]}},{\"id\":\"2\"},"
			+ "{\"id\":\"3\",\"scores\":{\"data\":[{\"score\":500,\"user\":{\"name\":\"Max\",\"id\":\"3\"}}]}}]}").getUserPropertyListById ("");
		Assert.Equal (new[] { "3", "1", GameConstants.Fb_id }, users.ConvertAll (u => u.userid));
		Assert.Equal (new[] { 500, 300, 300 }, users.ConvertAll (u => u.score));
		// Tying a friend does not count as passing one, so PassFriendScore stays 0.
		Assert.Equal (0, Pref ("PassFriendScore"));
	}

	[Fact]
	public void DailyChallengeTextAtTheStartAndCompleteAndNoLetterPastTheWord ()
	{
		StartReturning ("ChalangeDate", DateTime.Now.ToShortDateString (), "ChalangeString", "HOP", "DailyIndexVal", 0);
		Do ("click DailyChallengeButtonClickOnMainMenu");
		// At index 0 the coloured part before the closing tag is empty, and the whole word follows
		// uncoloured.
		Assert.Equal ("[f3da0e][-]HOP", Text ("DailyChallengeMenu/DailyChallengeMissionLabel"));
		Do ("back");
		// An index of 3 equals the length of HOP, so the word is already complete and another
		// token must change neither the index nor the coins.
		PlayerPrefs.SetInt ("DailyIndexVal", 3);
		PlayerPrefs.SetInt ("TotalGameCoins", 0);
		Do ("click PlayButtonClickOnMainMenu", "wait 4.1", "hit Token");
		Assert.Equal (3, Pref ("DailyIndexVal"));
		Assert.Equal (0, Pref ("TotalGameCoins"));
		Assert.Equal ("[f3da0e]HOP[-]", Text ("DailyTokenLabel"));
		Do ("click PauseButtonClickOnGamePlay");
		Assert.Equal ("[f3da0e]HOP[-]", Text ("GamePauseMenu/DailyChallengeMissionLabel"));
	}

	[Fact]
	public void ANewDayGetsItsOwnWordFromTheStart ()
	{
		// Any stored date other than today must be replaced with today's date, a new word of three
		// to six capitals, and index 0.
		StartReturning ("ChalangeDate", "yesterday", "ChalangeString", "OLD", "DailyIndexVal", 2);
		Assert.Equal (DateTime.Now.ToShortDateString (), PlayerPrefs.GetString ("ChalangeDate"));
		Assert.Equal (0, Pref ("DailyIndexVal"));
		Assert.Matches ("^[A-Z]{3,6}$", PlayerPrefs.GetString ("ChalangeString"));
		Assert.NotEqual ("OLD", PlayerPrefs.GetString ("ChalangeString"));
	}

	[Fact]
	public void TheLastMissionSetsAllMissionCompletedAndHidesTheSkips ()
	{
		StartReturning ("MissionJum", 4, "FirstSubMission", 1, "SecSubMission", 1, "TotalGameCoins", 2000);
		// The first two sub-missions are already done, so skipping the third for 1500 coins (2000
		// down to 500) completes mission 4.
		Do ("click ShopButtonClickOnMainMenu", "click ExtraButtonClickOnStoreShop", "click SkippedMission_ThreeOnClick");
		Assert.Equal (1, Pref ("AllMissionCompleted"));
		Assert.Equal (5, Pref ("MissionJum"));
		Assert.Equal (500, Pref ("TotalGameCoins"));
		Do ("back", "click MissionButtonClickOnMainMenu");
		Assert.False (Shown ("MissionMenu/CenterObj"));
		Assert.Equal ("Congratulations!! \n All Missions completed.", Text ("AllMissionsDoneLabel"));
		Do ("back", "click ShopButtonClickOnMainMenu", "click ExtraButtonClickOnStoreShop");
		Assert.False (Shown ("FirstSkipMission"));
		Assert.False (Shown ("ThirdSkipMission"));
	}

	[Fact]
	public void SubMissionsAreMetByScoreSpendAndFriendForTheCurrentMission ()
	{
		StartReturning ("MissionJum", 1, "SCORE", 999, "SpendCoin", 2000);
		// For mission 1, a score of 999 falls short, spending 2000 meets the second sub-mission,
		// and no friend has been passed.
		MissionManageMent.Instance.CheckMission ();
		Assert.Equal (0, Pref ("FirstSubMission"));
		Assert.Equal (1, Pref ("SecSubMission"));
		Assert.Equal (0, Pref ("ThirdSubMission"));
		PlayerPrefs.SetInt ("SCORE", 1000);
		PlayerPrefs.SetInt ("PassFriendScore", 2);
		// A score of 1000 and a passed friend complete mission 1; moving to mission 2 resets the
		// friend count and the sub-mission flags.
		MissionManageMent.Instance.CheckMission ();
		Assert.Equal (2, Pref ("MissionJum"));
		Assert.Equal (0, Pref ("PassFriendScore"));
		Assert.Equal (0, Pref ("SecSubMission"));
	}

	[Fact]
	public void TheShieldCarriesThePlayerThroughAnObstacleAndRefusesTheRocket ()
	{
		StartReturning ("SpecialPowerupCount", 2, "SHIELD", 2);
		// Shield level 2 gives 14 seconds, so at 12.3 seconds the shield still absorbs the
		// obstacle and removes it.
		Do ("click PlayButtonClickOnMainMenu", "click ShieldSpecialPowerup", "wait 12.3", "hit Obstacle");
		Assert.False (Shown ("SaveMeHUD"));
		Assert.Null (GameObject.FindGameObjectWithTag ("Obstacle"));
		Do ("click RocketSpecialPowerup");
		// The shield used one of the two stored power-ups, and the refused rocket must not use
		// another.
		Assert.Equal (1, Pref ("SpecialPowerupCount"));
		Assert.Equal ("You can't use it\nwith Rocket", Text ("PowerupLabel"));
		// The warning is cleared after about two seconds; two more seconds pass the 14-second
		// shield time, so the shield and its bar end.
		Do ("wait 2.1");
		Assert.Equal ("", Text ("PowerupLabel"));
		Do ("wait 2");
		Assert.False (Find ("Player").GetComponent<NinjaJumpScript> ().ActiveShild);
		Assert.False (Shown ("GamePlayMenu/SecondProgressBar"));
	}

	[Fact]
	public void NoPowerUpIsSpentBeforeSpecialPowersAreEnabledOrWhenNoneIsStored ()
	{
		// Special powers are not enabled here, so a stored power-up must be neither spent nor
		// shown.
		Start ("ProvideInstailKey", 1, "SpecialPowerupCount", 2);
		Do ("click PlayButtonClickOnMainMenu", "click MagnetSpecialPowerup");
		Assert.Equal (2, Pref ("SpecialPowerupCount"));
		Assert.False (Shown ("GamePlayMenu/FirstProgressBar"));
		PlayerPrefs.SetInt ("EnableSpacialPower", 1);
		PlayerPrefs.SetInt ("SpecialPowerupCount", 0);
		// Once powers are enabled, a count of zero must still block the magnet and must not go
		// below zero.
		Do ("click MagnetSpecialPowerup");
		Assert.Equal (0, Pref ("SpecialPowerupCount"));
		Assert.False (Shown ("GamePlayMenu/FirstProgressBar"));
	}

	[Fact]
	public void TheMagnetCollectsEachCoinAsItIsSpawned ()
	{
		StartReturning ("SpecialPowerupCount", 1);
		Do ("click PlayButtonClickOnMainMenu", "click MagnetSpecialPowerup", "wait 2.1");
		// The coin spawned within about two seconds is picked up at once, so the counter reads 1
		// and no coin object remains.
		Assert.Equal ("1", Text ("GamePlayMenu/CoinsLabel"));
		Assert.Null (GameObject.FindGameObjectWithTag ("Coin"));
	}

	[Fact]
	public void ASavedSoundOffIsAppliedAtTheNextStart ()
	{
		StartReturning ("setting_sound", "off");
		var music = Find ("Main Camera").GetComponent<AudioSource> ();
		Assert.True (music.mute);
		Assert.False (music.isPlaying);
		Do ("click SettingButtonClickOnMainMenu");
		Assert.Equal ("Sound Off", Text ("SettingMenu/SoundButton/Label"));
	}

	[Fact]
	public void BackInTheCharacterShopStaysWhileThePromptIsOpen ()
	{
		StartReturning ();
		// With the character prompt open, back closes nothing; once the prompt is cancelled, back
		// returns to the main menu.
		Do ("click OurGangButtonClickOnMainMenu", "click SelectBoogyCharacter", "back");
		Assert.True (Shown ("OurGangMenu"));
		Do ("click CancelButtonOnClick", "back");
		Assert.True (Shown ("MainMenu"));
	}
}
