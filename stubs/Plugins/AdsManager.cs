// Stand-in for the ad networks (AdMob, Unity Ads, Heyzap, AppLovin): not their code. It logs each
// ad it would show; a rewarded video is watched at once and reported through AdsHandler.
using UnityEngine;

namespace UnityEngine.Advertisements { }

public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager();

	void Show(string ad) { Debug.Log("Ad: " + ad); }

	public void HideAdmobInterstitial() { Show("hide interstitial"); }
	public void ShowInterstitail() { Show("interstitial"); }
	public void showBanner() { Show("banner"); }
	public void hideBanner() { Show("hide banner"); }
	public void ShowUnityADS() { Show("unity video"); }
	public void heyzapShow() { Show("heyzap"); }
	public void levelfailedAds() { Show("level failed"); }
	public void showUnityAdmob() { Show("level complete"); }
	public void Levelquit() { Show("quit"); }

	public void ShowRewardedUnityADS()
	{
		Show("rewarded video");
		AdsHandler._instance.GrantReward();
	}
}
