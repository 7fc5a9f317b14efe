/*
 * Configures AdColony with one interstitial zone when the scene starts, then can show a video from
 * it. If no AdColony video is ready, a Chartboost interstitial is shown instead; ads stay off
 * while AdsEnable reports them disabled.
 */
using System;
using UnityEngine;

public class AdcolonyAdis : MonoBehaviour
{
	public string version;

	public string appId;

	public string zoneInterstitial;

	public bool initAdcolonyAds;

	public bool showAdcolonyAds;

	public bool onlyOneRequestForAds;

	[NonSerialized]
	public bool initIsReady;

	private void Start()
	{
		if (initAdcolonyAds && !AdsEnable.Instance.adsDisable)
		{
			AdColony.Configure(this.version, this.appId, new string[]
			{
				this.zoneInterstitial
			});
			// This flag is set only when Configure was called here.
			this.initIsReady = true;
		}
		if (this.showAdcolonyAds)
		{
			this.ShowAdColony();
		}
		// This runs apart from showAdcolonyAds and calls the zone with no availability check.
		if (this.onlyOneRequestForAds && !AdsEnable.Instance.adsDisable)
		{
			AdColony.ShowVideoAd(this.zoneInterstitial);
		}
	}

	private void ShowAdColony()
	{
		if (!AdsEnable.Instance.adsDisable)
		{
			if (AdColony.IsVideoAvailable(this.zoneInterstitial))
			{
				AdColony.ShowVideoAd(this.zoneInterstitial);
			}
			else
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			}
		}
	}
}
