using UnityEngine;

public class AfterSaveBackhandelScript : MonoBehaviour {
	public GameObject BuyDiamondHUD;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Swaps this panel for the key purchase panel, so only one of the two shows at a time.
	/// </summary>
	private void BuyButtonOnClick()
	{
		BuyDiamondHUD.SetActive (true);
		this.gameObject.SetActive (false);
	}
}
