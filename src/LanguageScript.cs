using UnityEngine;

/// <summary>
/// Language menu. Closing it returns to the settings menu.
/// </summary>
public class LanguageScript : MonoBehaviour 
{
		public GameObject SettingMenu;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void CrossButtonClickOnLanguageMenu()
	{
			// Settings is shown before this menu hides itself.
			SettingMenu.SetActive (true);
			gameObject.SetActive (false);
	}
}
