/*
 * Shows a Chartboost interstitial on scene start unless ads are disabled.
 */
using UnityEngine;

public class GameAds : MonoBehaviour {

	void Start () {
		if(AdsEnable.Instance && !AdsEnable.Instance.adsDisable){
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
	}
}
