// A plain stand-in of the ad service: there is no ad network. Each call writes one log line naming
// the ad that would be shown or hidden.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowBannerTopLeft() => Debug.Log("ad: show banner top left");
	public void HideBannerTopLeft() => Debug.Log("ad: hide banner top left");
	public void ShowBannerBottomLeftLarge() => Debug.Log("ad: show banner bottom left large");
	public void HideBannerBottomLeftLarge() => Debug.Log("ad: hide banner bottom left large");
	public void ShowInterstitial() => Debug.Log("ad: show interstitial");
	public void GamePlay() => Debug.Log("ad: show gameplay ad");
	public void Exit() => Debug.Log("ad: show exit ad");
}
