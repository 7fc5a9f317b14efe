/*
 * Button that starts the remove_ads purchase and hides itself once ads are disabled.
 */
using UnityEngine;

public class RemoveAds : Button1 {

	public override void Start(){
		base.Start();
		if(AdsEnable.Instance.adsDisable){
			gameObject.SetActive(false);
		}
	}

	public override void ButtonClick(){
		GoogleIAB.Instance().Purchase("remove_ads");
	}
}
