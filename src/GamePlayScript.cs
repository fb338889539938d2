/*
 * Drives the in-run HUD. On enable it hides the banner ad, shows the stored special powerup count
 * and finds the spawner on the object named GameManager. Each frame, Escape opens the pause menu
 * through the click manager. Three powerup handlers share one gate and one stored count: each
 * starts its effect through the powerup generator and writes the count back one lower, and two of
 * them refuse while a conflicting effect is active, clearing their message two seconds later.
 */
using UnityEngine;
using Prime31;

public class GamePlayScript : MonoBehaviour
{
		public PowerUpGenerationNew PowerupGenerationScriptRef;
		public UILabel PowerupCountLabel;
		public NinjaJumpScript NinjaJumpScriptRef;
		public UILabel PowerupLabel;
		public ClickManager ClickManagerRef;
		ObstacleSpawnNew obstacleSpawnNewScripReff;
		public GameObject PauseHUD;
		public MainScript mainscriptRef;

		void OnEnable ()
		{

				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.ToggleBannerAd (false);
				}
				PowerupCountLabel.text = PlayerPrefs.GetInt ("SpecialPowerupCount").ToString ();
				// Looked up by name on each enable, so the scene needs an object named GameManager
				// carrying ObstacleSpawnNew before any powerup handler runs.
				obstacleSpawnNewScripReff = GameObject.Find ("GameManager").GetComponent<ObstacleSpawnNew> ();
		}
		void Update ()
		{
				// Escape pauses only when the pause HUD is hidden and the game is running, so
				// repeated presses do not pause again.
				if (Input.GetKeyDown (KeyCode.Escape) && !PauseHUD.activeSelf && mainscriptRef.gameState == GameState.GameRunning) {
						ClickManagerRef.PauseButtonClickOnGamePlay ();
				}
				
		}

		void MagnetSpecialPowerup ()
		{
				// Each handler acts only while the countdown flag is false, at least one powerup
				// is stored and the enable flag equals 1; the count is then saved one lower, e.g.
				// 3 becomes 2 and the label shows 2.
				if (!CountDownScript.IsCountdownCompleted && PlayerPrefs.GetInt ("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt ("EnableSpacialPower") == 1) {
						Time.timeScale = 1;
						obstacleSpawnNewScripReff.TutorailCounter = 8;
						PowerupGenerationScriptRef.SpacialMagnetPower ();
						PlayerPrefs.SetInt ("SpecialPowerupCount", PlayerPrefs.GetInt ("SpecialPowerupCount") - 1);
						PowerupCountLabel.text = PlayerPrefs.GetInt ("SpecialPowerupCount").ToString ();
				}
		}

		void ShieldSpecialPowerup ()
		{
				if (!CountDownScript.IsCountdownCompleted && PlayerPrefs.GetInt ("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt ("EnableSpacialPower") == 1) {
						Time.timeScale = 1;
						obstacleSpawnNewScripReff.TutorailCounter = 8;
						if (!NinjaJumpScriptRef.ActiveRocket) {
								PowerupGenerationScriptRef.SpacialShieldPower ();
								PlayerPrefs.SetInt ("SpecialPowerupCount", PlayerPrefs.GetInt ("SpecialPowerupCount") - 1);
								PowerupCountLabel.text = PlayerPrefs.GetInt ("SpecialPowerupCount").ToString ();
						} else {
								PowerupLabel.text = "You can't use it\nwith Shield";
								// Invoked by name, so renaming DisappearPowerup stops the message
								// being cleared after two seconds.
								Invoke ("DisappearPowerup", 2.0f);
						}
				}


		}

		void RocketSpecialPowerup ()
		{
				if (!CountDownScript.IsCountdownCompleted && PlayerPrefs.GetInt ("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt ("EnableSpacialPower") == 1) {
						Time.timeScale = 1;
						obstacleSpawnNewScripReff.TutorailCounter = 8;
						if (!NinjaJumpScriptRef.ActiveShild) {
								PowerupGenerationScriptRef.SpacialBoostPower ();
								PlayerPrefs.SetInt ("SpecialPowerupCount", PlayerPrefs.GetInt ("SpecialPowerupCount") - 1);
								PowerupCountLabel.text = PlayerPrefs.GetInt ("SpecialPowerupCount").ToString ();
						} else {
								PowerupLabel.text = "You can't use it\nwith Rocket";
								Invoke ("DisappearPowerup", 2.0f);
						}
				}
		}

		void DisappearPowerup ()
		{
				PowerupLabel.text = string.Empty;
		}

}
