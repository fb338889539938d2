using UnityEngine;

/// <summary>
/// The six power upgrades. Each level is stored under its own key; buying the next level spends
/// the candies, counts them as spent and checks the missions, as the other candy purchases do.
/// </summary>
public class PurchaseStoreScript : MonoBehaviour
{
	public int GetBoostTimeLevel ()
	{
		return PlayerPrefs.GetInt ("Boost");
	}

	public int GetCoinDoubleTimeLevel ()
	{
		return PlayerPrefs.GetInt ("CoinDoubler");
	}

	public int GetMagnetTimeLevel ()
	{
		return PlayerPrefs.GetInt ("MAGNET");
	}

	public int GetScoreMultiplierTimeLevel ()
	{
		return PlayerPrefs.GetInt ("MULTIPLIER");
	}

	public int GetShieldTimeLevel ()
	{
		return PlayerPrefs.GetInt ("SHIELD");
	}

	public int GetScoreJumbopowerLevel ()
	{
		return PlayerPrefs.GetInt ("Giantcandy");
	}

	public void DeductCoinsBoost (int coins)
	{
		DeductCoins ("Boost", coins);
	}

	public void DeductCoinDoubler (int coins)
	{
		DeductCoins ("CoinDoubler", coins);
	}

	public void DeductCoinsMagnet (int coins)
	{
		DeductCoins ("MAGNET", coins);
	}

	public void DeductCoinsScoreMultiplier (int coins)
	{
		DeductCoins ("MULTIPLIER", coins);
	}

	public void DeductCoinsShield (int coins)
	{
		DeductCoins ("SHIELD", coins);
	}

	public void DeductCoinsJumbopower (int coins)
	{
		DeductCoins ("Giantcandy", coins);
	}

	void DeductCoins (string levelKey, int coins)
	{
		PlayerPrefs.SetInt ("TotalGameCoins", PlayerPrefs.GetInt ("TotalGameCoins") - coins);
		PlayerPrefs.SetInt ("SpendCoin", PlayerPrefs.GetInt ("SpendCoin") + coins);
		PlayerPrefs.SetInt (levelKey, PlayerPrefs.GetInt (levelKey) + 1);
		GetComponent<MissionManageMent> ().CheckMission ();
	}
}
