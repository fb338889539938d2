/*
 * A confirm panel. On select it hides itself and the HUD passed to GetDeactiveHUD, then opens the
 * shop on its store tab, so GetDeactiveHUD must be called before select.
 */
using UnityEngine;

public class PurchaseCoinsPanelScript : MonoBehaviour 
{
	ShopScript ShopScriptRef;
	public GameObject ShopMenu;
	GameObject DeactiveHUD;
	// Use this for initialization
	void Start () 
	{
		ShopScriptRef = ShopMenu.GetComponent <ShopScript> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void GetDeactiveHUD(GameObject HUD)
	{
		DeactiveHUD = HUD;
	}


	void SelectButtonOnClick()
	{
		gameObject.SetActive (false);
		DeactiveHUD.SetActive (false);
		ShopMenu.SetActive (true);
		ShopScriptRef.StoreButtonClickOnStoreShop();

	}

	void CancelButtonOnClick()
	{
		gameObject.SetActive (false);
	}
}
