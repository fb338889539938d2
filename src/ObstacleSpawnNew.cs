using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the tutorial, then places copies of the scene's pickups and obstacles at the spawn point.
/// </summary>
public class ObstacleSpawnNew : MonoBehaviour
{
	public int TutorailCounter;
	// Copied in turn; each one's tag (Obstacle, Coin, Token, Magnet, Shield, Rocket) says what it is.
	public GameObject[] SpawnObjects;
	public Transform SpawnPoint;
	public ClickManager ClickManagerRef;
	public PowerUpGenerationNew PowerUpGenerationRef;
	public NinjaJumpScript NinjaJumpScriptRef;
	MainScript mainScriptRef;
	int nextSpawnIndex;

	void Awake ()
	{
		mainScriptRef = GetComponent<MainScript> ();
	}

	public void StartTutorailGo (float delay)
	{
		StartCoroutine (TutorailGo (delay));
	}

	IEnumerator TutorailGo (float delay)
	{
		yield return new WaitForSeconds (delay);
		ClickManagerRef.TutorialHUD.SetActive (true);
		// Eight steps of 2 seconds; a special power-up used meanwhile sets the counter to 8.
		while (TutorailCounter < 8) {
			yield return new WaitForSeconds (2.0f);
			if (TutorailCounter < 8) {
				TutorailCounter++;
			}
		}
		PlayerPrefs.SetInt ("TutorailCompleted", 1);
		ClickManagerRef.DeactiveTutorialHUD ();
		mainScriptRef.StartPowerOrObsatcleGeneratiopn ();
	}

	public void StartSpawning ()
	{
		InvokeRepeating ("SpawnNext", 2.0f, 2.0f);
	}

	void SpawnNext ()
	{
		if (mainScriptRef.gameState != GameState.GameRunning) {
			return;
		}
		GameObject spawned = (GameObject)Instantiate (SpawnObjects [nextSpawnIndex]);
		nextSpawnIndex = (nextSpawnIndex + 1) % SpawnObjects.Length;
		spawned.transform.localPosition = SpawnPoint.localPosition;
		// While the magnet is on, a coin goes straight to the player.
		if (spawned.tag == "Coin" && PowerUpGenerationRef.MagnetActive) {
			NinjaJumpScriptRef.gameObject.SendMessage ("OnTriggerEnter", spawned.GetComponent<Collider> ());
		}
	}
}
