// Stand-in for the ConsoliAds ad service: no ad network is reached. What would show is written to the
// log, no rewarded video is ever available, and the rate-us URL and support e-mail are the values set
// on the instance, as the service's settings would hold them.
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public string rateUsURL = string.Empty;
	public string supportEmail = string.Empty;

	public void Show(int index) => Debug.Log("ConsoliAds.Show " + index);
	public void ShowBanner(int index) => Debug.Log("ConsoliAds.ShowBanner " + index);
	public void HideBanner() => Debug.Log("ConsoliAds.HideBanner");
	public void hideAllAds() => Debug.Log("ConsoliAds.hideAllAds");
	public bool IsRewardedVideoAvailable(int index) => false;
	public void ShowRewardedVideo(int index) => Debug.Log("ConsoliAds.ShowRewardedVideo " + index);
	public void LoadRewarded(int index) => Debug.Log("ConsoliAds.LoadRewarded " + index);
	public string RateUsURL() => rateUsURL;
	public string SupportEmail() => supportEmail;
}
