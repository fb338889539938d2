using UnityEngine;

/// <summary>
/// Keeps the run's score and candies, and reads the stored candy total.
/// </summary>
public class ScoreManagerScript : MonoBehaviour
{
	public double Score;
	public int Coins;
	public UILabel ScoreLabel, CoinsLabel;
	MainScript mainScriptRef;

	void Awake ()
	{
		mainScriptRef = GetComponent<MainScript> ();
	}

	void Update ()
	{
		// 10 points a second of game time, so the score stands still while the game is paused.
		if (mainScriptRef.gameState == GameState.GameRunning) {
			Score += 10 * Time.deltaTime;
		}
		ScoreLabel.text = ((int)Score).ToString ();
		CoinsLabel.text = Coins.ToString ();
	}

	public int GetCoins ()
	{
		return PlayerPrefs.GetInt ("TotalGameCoins");
	}
}
