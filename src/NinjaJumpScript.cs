using UnityEngine;
using System;

/// <summary>
/// The player: what it touches during a run, and the end of the run.
/// </summary>
public class NinjaJumpScript : MonoBehaviour
{
	public bool ActiveRocket;
	public bool ActiveShild;
	public MainScript MainScriptRef;
	public ScoreManagerScript ScoreManagerRef;
	public PowerUpGenerationNew PowerUpGenerationRef;
	public ClickManager ClickManagerRef;
	public GameObject SaveMeHUD;

	void OnTriggerEnter (Collider other)
	{
		switch (other.gameObject.tag) {
		case "Coin":
			ScoreManagerRef.Coins++;
			break;
		case "Token":
			CollectToken ();
			break;
		case "Magnet":
			PowerUpGenerationRef.SpacialMagnetPower ();
			break;
		case "Shield":
			PowerUpGenerationRef.SpacialShieldPower ();
			break;
		case "Rocket":
			PowerUpGenerationRef.SpacialBoostPower ();
			break;
		case "Obstacle":
			// The shield and the rocket carry the player through.
			if (!ActiveShild && !ActiveRocket) {
				MainScriptRef.gameState = GameState.GameOver;
				SaveMeHUD.SetActive (true);
			}
			break;
		}
		Destroy (other.gameObject);
	}

	/// <summary>
	/// One more letter of today's word; the letter that completes it marks today done and gives
	/// the 500 candies that the daily challenge shows.
	/// </summary>
	void CollectToken ()
	{
		int index = PlayerPrefs.GetInt ("DailyIndexVal");
		if (index < PlayerPrefs.GetString ("ChalangeString").Length) {
			PlayerPrefs.SetInt ("DailyIndexVal", index + 1);
			if (index + 1 == PlayerPrefs.GetString ("ChalangeString").Length) {
				PlayerPrefs.SetInt (DateTime.Now.DayOfWeek.ToString (), 1);
				PlayerPrefs.SetInt ("TotalGameCoins", PlayerPrefs.GetInt ("TotalGameCoins") + 500);
			}
		}
		ClickManagerRef.MangeDailyMissionToken ();
	}

	public void GameOverMethod ()
	{
		// Hiding the save-me screen stops its countdown.
		SaveMeHUD.SetActive (false);
		int score = (int)ScoreManagerRef.Score;
		if (score > PlayerPrefs.GetInt ("SCORE")) {
			PlayerPrefs.SetInt ("SCORE", score);
		}
		PlayerPrefs.SetInt ("TotalGameCoins", PlayerPrefs.GetInt ("TotalGameCoins") + ScoreManagerRef.Coins);
		MissionManageMent.Instance.CheckMission ();
		ClickManagerRef.ActiveGameOverHUD (score, ScoreManagerRef.Coins);
	}
}
