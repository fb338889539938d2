/*
 * Controls the shop menu's four tabs. Each tab handler resets the scrolling grid to the position
 * saved in Start, stops any spring animation on it and activates exactly one of the four shop
 * panels; all but the Extra handler also set pressed or normal sprites and colour-coded labels.
 * Escape and the home button either close the shop over the buy-diamond HUD or load a scene by
 * name. Awake caches the three tab sprites so Start and the handlers can use them.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour
{
	public GameObject BoostShop;
	public GameObject GetCandiesShop;
	public GameObject StoreShop;
		public GameObject ShopMenu;
		public GameObject MainMenu;
		public GameObject StoreGrid;
		public GameObject ExtraShop;
		UIPanel ResetPanelSoftClipping;
		/// <summary>
		/// Captured once in Start, before any scrolling, and restored by every tab handler so a
		/// newly chosen tab opens scrolled to its start.
		/// </summary>
		Vector3 StoreGridPosition;
	
		public UILabel TopTextLabel;
		public UILabel PowerupsLabel;
		public UILabel GetCandiesLabel;
		public UILabel StoreLabel;

		public GameObject BoostButton;
		public GameObject GetCandiesButton;
		public GameObject StoreButton;
		public GameObject Bg;
		public GameObject Buy_Diamond_HUD;
		UISlicedSprite BoostButtonSprite;
		UISlicedSprite GetCandiesButtonSprite;
		UISlicedSprite StoreButtonSprite;

	void Awake ()
	{
			BoostButtonSprite = BoostButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
			GetCandiesButtonSprite = GetCandiesButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite> ();
			StoreButtonSprite = StoreButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
	}

	// Use this for initialization
	void Start () 
	{
			StoreGridPosition = StoreGrid.transform.localPosition;
			// If the grid's third child is active at start, the store tab is shown as pressed.
			if(StoreGrid.transform.GetChild(2).gameObject.activeSelf)
			{
					BoostButtonSprite.spriteName = "Boost";
					GetCandiesButtonSprite.spriteName = "get-coin";
					StoreButtonSprite.spriteName = "StorePressed";
			}
	}

	void OnEnable(){

	}
	
	// Update is called once per frame
	void Update () 
	{
			// When the buy-diamond HUD is active, Escape closes the shop and its background
			// without leaving the scene; otherwise it loads the scene by name.
			if (Input.GetKeyDown (KeyCode.Escape)) {
					if(Buy_Diamond_HUD.activeSelf)
					{
						gameObject.SetActive (false);
						Bg.SetActive (false);
					}else{
				Application.LoadLevel ("JumpingKid");
					}
			}
	}


	void BoostButtonClickOnStoreShop()
	{
			BoostButtonSprite.spriteName = "BoostPressed";
			GetCandiesButtonSprite.spriteName = "get-coin";
			StoreButtonSprite.spriteName = "store";

			StoreGrid.transform.localPosition = StoreGridPosition;
			// The SpringPosition check covers grids that have no spring; disabling one stops it
			// pulling the grid back toward an earlier target after the position reset.
			if (StoreGrid.GetComponent<SpringPosition> ()) {
					StoreGrid.GetComponent<SpringPosition> ().enabled = false;		
			}
			PowerupsLabel.text = "[aa980a]Power\nups[-]";
			GetCandiesLabel.text = "[f3da0e]Free\nCandies[-]";
			StoreLabel.text =  "[f3da0e]Store[-]";
			TopTextLabel.text =  "Power Ups";

			BoostShop.SetActive (true);
			GetCandiesShop.SetActive (false);
			StoreShop.SetActive (false);
			ExtraShop.SetActive (false);
	}

	public void GetCandiesButtonClickOnStoreShop()
	{
			BoostButtonSprite.spriteName = "Boost";
			GetCandiesButtonSprite.spriteName = "CandiesPressed";
			StoreButtonSprite.spriteName = "store";

		StoreGrid.transform.localPosition = StoreGridPosition;
			if (StoreGrid.GetComponent<SpringPosition> ()) {
					StoreGrid.GetComponent<SpringPosition> ().enabled = false;		
			}

			PowerupsLabel.text = "[f3da0e]Power\nups[-]";
			GetCandiesLabel.text = "[aa980a]Free\nCandies[-]";
			StoreLabel.text =  "[f3da0e]Store[-]";
			TopTextLabel.text =  "Get Candies";

		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (true);
		StoreShop.SetActive (false);
		ExtraShop.SetActive (false);

	}

	public void StoreButtonClickOnStoreShop()
	{
			BoostButtonSprite.spriteName = "Boost";
			GetCandiesButtonSprite.spriteName = "get-coin";
			StoreButtonSprite.spriteName = "StorePressed";

		StoreGrid.transform.localPosition = StoreGridPosition;
			if (StoreGrid.GetComponent<SpringPosition> ()) {
					StoreGrid.GetComponent<SpringPosition> ().enabled = false;		
			}
			PowerupsLabel.text = "[f3da0e]Power\nups[-]";
			GetCandiesLabel.text = "[f3da0e]Free\nCandies[-]";
			StoreLabel.text =  "[aa980a]Store[-]";
			TopTextLabel.text =  "Store";

		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (false);
		StoreShop.SetActive (true);
		ExtraShop.SetActive (false);

	}
	/// <summary>
	/// Unlike the other tabs, Extra leaves the tab sprites and tab labels unchanged and only sets
	/// the title and the panels.
	/// </summary>
	public void ExtraButtonClickOnStoreShop()
	{
		StoreGrid.transform.localPosition = StoreGridPosition;
		if(StoreGrid.GetComponent<SpringPosition>())
		{
				StoreGrid.GetComponent<SpringPosition>().enabled = false;		
		}

		TopTextLabel.text = "Extra";
		
		BoostShop.SetActive (false);
		GetCandiesShop.SetActive (false);
		StoreShop.SetActive (false);
		ExtraShop.SetActive (true);
		
	}

	void HomeButtonClickOnStoreShop()
	{
			// Same choice as the Escape handling in Update.
			if (Buy_Diamond_HUD.activeSelf) {
					gameObject.SetActive (false);
					Bg.SetActive (false);
			} else {
					Application.LoadLevel ("JumpingKid");
			}
	}

}
