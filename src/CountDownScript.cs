/*
 * Plays a three-step countdown of label tweens. OnEnable starts the first label and sets
 * IsCountdownCompleted. Each ActivateLabel step hides the previous label and plays the next one.
 * DeactiveObject sets Time.timeScale back to 1, clears the flag and hides the panel.
 */
using UnityEngine;

public class CountDownScript : MonoBehaviour {
	public UITweener OneLabelTweener,TwoLabelTweener,ThreeLabelTweener;
	public static bool IsCountdownCompleted;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
		IsCountdownCompleted = true;
		OneLabelTweener.gameObject.SetActive(true);
		OneLabelTweener.Play(true);
		OneLabelTweener.Reset();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ActivateLabelTwo()
	{
		OneLabelTweener.gameObject.SetActive(false);
		TwoLabelTweener.gameObject.SetActive(true);
		TwoLabelTweener.Play(true);
		TwoLabelTweener.Reset();
	}
	
	public void ActivateLabelThree()
	{
		TwoLabelTweener.gameObject.SetActive(false);
		ThreeLabelTweener.gameObject.SetActive(true);
		ThreeLabelTweener.Play(true);
		ThreeLabelTweener.Reset();
	}
	
	/// <summary>
	/// Ends the freeze that ClickManager.PauseButtonClickOnGamePlay began by setting timeScale to
	/// 0.
	/// </summary>
	public void DeactiveObject()
	{
		Time.timeScale = 1f;
		IsCountdownCompleted = false;
		ThreeLabelTweener.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}

}
