/*
 * Calls ShowUnityAdis on the UnityAdis component unless ads are disabled, then always opens
 * Chartboost more apps.
 */
using UnityEngine;

public class MoreApps : Button1 {

	UnityAdis unityAds;

	void Awake () {
		unityAds = GetComponent<UnityAdis>();
	}

	public override void ButtonClick() {
		if(!AdsEnable.Instance.adsDisable){
			unityAds.ShowUnityAdis();
		}
		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	}
}
