/*
 * Drains a fuel gauge in physics steps and, when it is empty, pauses the game behind a refill menu
 * with one interstitial ad. The gauge shows timeLeft / fullTank, so the starting 5 of 120 shows
 * about 4%. Refill restores 120, unpauses and re-arms the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RefillFuel : MonoBehaviour {
	public Image countdownText;
	private float fillAmount;
	public GameObject AdPanel;
	public bool FirstTime;
	public GameObject menu;
	public float timeLeft = 5.0f;
	private float fullTank = 120;

	void Awake()
	{
		AdmobAd.Instance().LoadInterstitialAd (true);
	}

	// Use this for initialization
	void Start () {
		AdPanel.SetActive (false);
		FirstTime = true;
	}

	// Update is called once per frame
	void FixedUpdate () {

	// For refill fuel.
		countdownText.fillAmount = timeLeft / fullTank;
		timeLeft -= Time.deltaTime;
		
		if( timeLeft <= 0 )
		{
		// Whn the fuel is over show refill menu.
			menu.SetActive (true);
			// FirstTime limits the ad to once per empty tank; Refill sets it back to true.
			if (FirstTime == true) {
				
				AdPanel.SetActive (true);
				StartCoroutine (Adtimer ());
				FirstTime = false;
			}

			AudioListener.volume = 0;
			Time.timeScale = 0;
		}
	}
	// When the refill  fuel button is pressed.
	public void Refill(){
		if (GoogleAnalyticsV3.instance) {
				GoogleAnalyticsV3.instance.LogScreen("Refill Button Pressed");
		}
		timeLeft = fullTank;
		menu.SetActive (false);
		FirstTime = true;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		IAS_Manager.Instance.ResetMainBanners();
	}

	IEnumerator Adtimer()
	{
		// These waits use realtime because timeScale is already 0 here, and scaled waits would not
		// elapse while the game is paused.
		yield return new WaitForSecondsRealtime(2);
		AdmobAd.Instance().ShowInterstitialAd();
		Debug.Log("Admob*****************");
		yield return new WaitForSecondsRealtime(0.5f);
		AdmobAd.Instance().LoadInterstitialAd(true);
		Debug.Log("ContinuebuttonAdmob*****************");
		AdPanel.SetActive (false);
	}
}
