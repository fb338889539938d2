using UnityEngine;

public class TestBuyScript : MonoBehaviour
{
		public GameObject SaveMeHUD;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OkButton()
	{
			// Adds 25 to KeyReamining, then returns to the save-me HUD.
			int getcoins = PlayerPrefs.GetInt ("KeyReamining") + 25;
			PlayerPrefs.SetInt ("KeyReamining", getcoins);
			gameObject.SetActive (false);
			SaveMeHUD.SetActive (true);
	}
}
