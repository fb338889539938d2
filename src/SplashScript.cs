/*
 * Shows the splash for four seconds before loading a scene by name, and sets a gift flag whenever
 * the saved daily date differs from today's short date string.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
			StartCoroutine (loadScene ());

			if (!PlayerPrefs.GetString ("DailyDate").Equals (System.DateTime.Now.Date.ToShortDateString ())) {
					PlayerPrefs.SetInt ("GiftAccordingToDate",1);
			}
			

	
			
	}

	IEnumerator loadScene()
	{
			yield return new WaitForSeconds (4);
			Application.LoadLevel ("JumpingKid");

	}
}
