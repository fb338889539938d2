/*
 * Sells key bundles for coins. Each of the five button handlers compares the stored TotalGameCoins
 * with its price. On success it adds keys to KeyReamining, swaps this panel for SaveMeHUD and
 * deducts the price through UpdateCoins. Otherwise it opens Not_Enough_Candies_HUD and leaves this
 * panel open. The tiers are 6000 coins for 5 keys, 10000 for 10, 19000 for 20, 31000 for 35 and
 * 90000 for 100.
 */
using UnityEngine;

public class BuyDiamondScript : MonoBehaviour {

	public GameObject SaveMeHUD;
	public GameObject Not_Enough_Candies_HUD;
	public UILabel totalcoinsLabel;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Refreshes the balance label each time the panel is shown, because coins can change while it
	/// is hidden.
	/// </summary>
	void OnEnable()
	{
		totalcoinsLabel.text = PlayerPrefs.GetInt ("TotalGameCoins").ToString ();
	}
	
	private void BuySeventyDiamondButton()
	{
		// The threshold and the amount passed to UpdateCoins are separate literals, and they must
		// stay equal for the balance never to drop below zero. Example: 7000 coins passes this
		// check, leaving 1000 coins and 5 more keys.
		int checkingcoins =int.Parse("6000");
		int coinscount = PlayerPrefs.GetInt ("TotalGameCoins");
		if (coinscount >= checkingcoins) {
			int diamondscount=PlayerPrefs.GetInt("KeyReamining") + 5;
			PlayerPrefs.SetInt("KeyReamining",diamondscount);
			this.gameObject.SetActive(false);
			SaveMeHUD.SetActive(true);
			UpdateCoins(6000);
		} else {
			Not_Enough_Candies_HUD.SetActive(true);
		}
	}
	private void BuyOneFiftyDiamondButton()
	{
		int checkingcoins =int.Parse("10000");
		int coinscount = PlayerPrefs.GetInt ("TotalGameCoins");
		if (coinscount >= checkingcoins) {
			int diamondscount=PlayerPrefs.GetInt("KeyReamining") + 10;
			PlayerPrefs.SetInt("KeyReamining",diamondscount);
			this.gameObject.SetActive(false);
			SaveMeHUD.SetActive(true);
			UpdateCoins(10000);
		} else {
			Not_Enough_Candies_HUD.SetActive(true);
		}
	}
	private void BuyThreeHundredDiamondButton()
	{
		int checkingcoins =int.Parse( "19000");
		int coinscount = PlayerPrefs.GetInt ("TotalGameCoins");
		if (coinscount >= checkingcoins) {
			int diamondscount=PlayerPrefs.GetInt("KeyReamining") + 20;
			PlayerPrefs.SetInt("KeyReamining",diamondscount);
			this.gameObject.SetActive(false);
			SaveMeHUD.SetActive(true);
			UpdateCoins(19000);
		} else {
			Not_Enough_Candies_HUD.SetActive(true);
		}
	}
	private void BuyFiveHundredDiamondButton()
	{
		int checkingcoins =int.Parse("31000");
		int coinscount = PlayerPrefs.GetInt ("TotalGameCoins");
		if (coinscount >= checkingcoins) {
			int diamondscount=PlayerPrefs.GetInt("KeyReamining") + 35;
			PlayerPrefs.SetInt("KeyReamining",diamondscount);
			this.gameObject.SetActive(false);
			SaveMeHUD.SetActive(true);
			UpdateCoins(31000);
		} else {
			Not_Enough_Candies_HUD.SetActive(true);
		}
	}
	private void BuytenHundredDiamondButton()
	{
		int checkingcoins = int.Parse("90000");
		int coinscount = PlayerPrefs.GetInt ("TotalGameCoins");
		if (coinscount >= checkingcoins) {
			int diamondscount=PlayerPrefs.GetInt("KeyReamining") + 100;
			PlayerPrefs.SetInt("KeyReamining",diamondscount);
			this.gameObject.SetActive(false);
			SaveMeHUD.SetActive(true);
			UpdateCoins(90000);
		} else {
			Not_Enough_Candies_HUD.SetActive(true);
		}
	}
	
	/// <summary>
	/// Rereads the stored balance instead of using a cached copy, writes back the difference and
	/// copies it into the label.
	/// </summary>
	void UpdateCoins(int coinsspent)
	{
		int remainingCandies=PlayerPrefs.GetInt("TotalGameCoins")-coinsspent;
		PlayerPrefs.SetInt ("TotalGameCoins", remainingCandies);
		totalcoinsLabel.text=PlayerPrefs.GetInt("TotalGameCoins").ToString();
		
	}
}
