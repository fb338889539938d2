/*
 * Each pickup restarts its power's countdown at the full time from MainScript, and Update counts
 * it down by Time.deltaTime, setting the bar to the fraction left and hiding the bar when the time
 * runs out. The shield and the rocket share one countdown, so picking up one while the other runs
 * replaces the time left, though both flags stay set until that countdown ends.
 */
using UnityEngine;

/// <summary>
/// Runs the special power-ups for their upgraded time, in game time so that a pause holds them:
/// the magnet on the first progress bar, the shield or the rocket on the second.
/// </summary>
public class PowerUpGenerationNew : MonoBehaviour
{
	public ClickManager ClickManagerRef;
	public NinjaJumpScript NinjaJumpScriptRef;
	MainScript mainScriptRef;
	float magnetTime, magnetTimeLeft, secondPowerTime, secondPowerTimeLeft;

	void Awake ()
	{
		mainScriptRef = GetComponent<MainScript> ();
	}

	public bool MagnetActive {
		get { return magnetTimeLeft > 0; }
	}

	public void SpacialMagnetPower ()
	{
		// A second magnet restarts the countdown at its full time rather than adding to the time
		// left.
		magnetTime = magnetTimeLeft = mainScriptRef.MagnetTime;
		ClickManagerRef.ShowFirstProgressPowerImage ("Magnet");
		ClickManagerRef.FirstProgressSliderUpdate (1f);
	}

	public void SpacialShieldPower ()
	{
		NinjaJumpScriptRef.ActiveShild = true;
		StartSecondPower (mainScriptRef.ShieldTime, "Shield");
	}

	public void SpacialBoostPower ()
	{
		NinjaJumpScriptRef.ActiveRocket = true;
		StartSecondPower (mainScriptRef.BoostTime, "Rocket");
	}

	void StartSecondPower (float time, string power)
	{
		secondPowerTime = secondPowerTimeLeft = time;
		ClickManagerRef.ShowSecondProgressPowerImage (power);
		ClickManagerRef.SecondProgressSliderUpdate (1f);
	}

	void Update ()
	{
		if (magnetTimeLeft > 0) {
			magnetTimeLeft -= Time.deltaTime;
			if (magnetTimeLeft > 0) {
				ClickManagerRef.FirstProgressSliderUpdate (magnetTimeLeft / magnetTime);
			} else {
				ClickManagerRef.DeactiveFirstProgressBar ();
			}
		}
		if (secondPowerTimeLeft > 0) {
			secondPowerTimeLeft -= Time.deltaTime;
			if (secondPowerTimeLeft > 0) {
				// For example, a 14-second shield with 3.5 seconds left shows 0.25.
				ClickManagerRef.SecondProgressSliderUpdate (secondPowerTimeLeft / secondPowerTime);
			} else {
				NinjaJumpScriptRef.ActiveShild = false;
				NinjaJumpScriptRef.ActiveRocket = false;
				ClickManagerRef.DeactiveSecondProgressBar ();
			}
		}
	}
}
