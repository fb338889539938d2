using UnityEngine;

/// <summary>
/// Holds the state of the run and the special power-ups' durations, and starts the spawning once
/// the tutorial is done.
/// </summary>
public class MainScript : MonoBehaviour
{
	public GameState gameState;
	public float MagnetTime, ShieldTime, BoostTime;

	void Awake ()
	{
		// The time scale outlives a scene load, so a scene reloaded from the pause screen would
		// otherwise stay frozen.
		Time.timeScale = 1;
		SetPowersTime ();
	}

	/// <summary>
	/// Each power lasts 10 seconds, plus 2 for each level of its upgrade.
	/// </summary>
	public void SetPowersTime ()
	{
		PurchaseStoreScript purchaseValue = GetComponent<PurchaseStoreScript> ();
		MagnetTime = 10 + 2 * purchaseValue.GetMagnetTimeLevel ();
		ShieldTime = 10 + 2 * purchaseValue.GetShieldTimeLevel ();
		BoostTime = 10 + 2 * purchaseValue.GetBoostTimeLevel ();
	}

	public void StartPowerOrObsatcleGeneratiopn ()
	{
		PlayerPrefs.SetInt ("EnableSpacialPower", 1);
		GetComponent<ObstacleSpawnNew> ().StartSpawning ();
	}
}
