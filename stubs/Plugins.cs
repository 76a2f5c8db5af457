// Stand-ins for the ad and analytics plug-ins: AdmobAd (interstitial ads), IAS_Manager (banners) and
// GoogleAnalyticsV3. Nothing is shown or sent; each call is logged.
using UnityEngine;

/// <summary>
/// Interstitial ads.
/// </summary>
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool value)
	{
		Debug.Log("AdmobAd: load interstitial (" + value + ")");
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("AdmobAd: show interstitial");
	}
}

/// <summary>
/// Banner ads.
/// </summary>
public class IAS_Manager
{
	public static readonly IAS_Manager Instance = new IAS_Manager();

	public void ResetMainBanners()
	{
		Debug.Log("IAS_Manager: reset main banners");
	}
}

/// <summary>
/// Analytics. The static instance stays null unless one is in the scene.
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalyticsV3: " + title);
	}
}
