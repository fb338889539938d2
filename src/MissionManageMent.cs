using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Five missions of three sub-missions each, and the word of today's daily challenge.
/// </summary>
public class MissionManageMent : MonoBehaviour
{
	public static MissionManageMent Instance;
	public List<UserProperty> FriendList = new List<UserProperty> ();
	// One word a weekday, Sunday first, as DayOfWeek counts.
	string[] ChalangeWords = { "CANDY", "JUMP", "RUN", "KID", "HOP", "SWEET", "JUNGLE" };

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		if (!PlayerPrefs.GetString ("ChalangeDate").Equals (DateTime.Now.Date.ToShortDateString ())) {
			PlayerPrefs.SetString ("ChalangeDate", DateTime.Now.Date.ToShortDateString ());
			PlayerPrefs.SetString ("ChalangeString", ChalangeWords [(int)DateTime.Now.DayOfWeek]);
			PlayerPrefs.SetInt ("DailyIndexVal", 0);
		}
	}

	/// <summary>
	/// In mission m, from 0: sub-mission 1 is a best score of 500 × (m + 1), 2 is 1000 × (m + 1)
	/// candies spent, 3 is a friend beaten on the leaderboard. All three give 500 candies and the
	/// next mission; the fifth is the last.
	/// </summary>
	public void CheckMission ()
	{
		if (PlayerPrefs.GetInt ("AllMissionCompleted") == 1) {
			return;
		}
		int mission = PlayerPrefs.GetInt ("MissionJum") + 1;
		if (PlayerPrefs.GetInt ("SCORE") >= 500 * mission) {
			PlayerPrefs.SetInt ("FirstSubMission", 1);
		}
		if (PlayerPrefs.GetInt ("SpendCoin") >= 1000 * mission) {
			PlayerPrefs.SetInt ("SecSubMission", 1);
		}
		if (PlayerPrefs.GetInt ("PassFriendScore") == 2) {
			PlayerPrefs.SetInt ("ThirdSubMission", 1);
		}
		if (PlayerPrefs.GetInt ("FirstSubMission") == 1 && PlayerPrefs.GetInt ("SecSubMission") == 1 && PlayerPrefs.GetInt ("ThirdSubMission") == 1) {
			PlayerPrefs.SetInt ("TotalGameCoins", PlayerPrefs.GetInt ("TotalGameCoins") + 500);
			PlayerPrefs.SetInt ("MissionJum", mission);
			PlayerPrefs.SetInt ("FirstSubMission", 0);
			PlayerPrefs.SetInt ("SecSubMission", 0);
			PlayerPrefs.SetInt ("ThirdSubMission", 0);
			PlayerPrefs.SetInt ("PassFriendScore", 0);
			if (mission == 5) {
				PlayerPrefs.SetInt ("AllMissionCompleted", 1);
			}
		}
	}

	public void SkipSubMissionFirst ()
	{
		PlayerPrefs.SetInt ("FirstSubMission", 1);
		CheckMission ();
	}

	public void SkipSubMissionSec ()
	{
		PlayerPrefs.SetInt ("SecSubMission", 1);
		CheckMission ();
	}

	public void SkipSubMissionThird ()
	{
		PlayerPrefs.SetInt ("ThirdSubMission", 1);
		CheckMission ();
	}
}
