/*
 * Keeps one persistent instance that decides whether ads are shown. The decision is stored as an
 * integer under the "playerLose" preference, and it is switched off when a remove_ads purchase is
 * reported as paid.
 */
using UnityEngine;

public class AdsEnable : MonoBehaviour {

	public static AdsEnable Instance{ get; private set;}

	[System.NonSerialized]public bool adsDisable = false;
	private int offCode = 196782;

	void Awake () {

		if (Instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			Instance = this;
			// A paid remove_ads answer from the billing turns the ads off for good.
			GoogleIAB.Instance().purchaseAnswered += (sku, paid) => { if(paid && sku == "remove_ads") SetAdsStateOff(); };
		}
		int state = 0;
		// A missing key is seeded with 0, so ads stay on until the stored value equals offCode.
		if(PlayerPrefs.HasKey("playerLose")){
			state = PlayerPrefs.GetInt("playerLose");
		}else{
			PlayerPrefs.SetInt("playerLose", state);
		}
		if(state == offCode){
			adsDisable = true;
		}else{
			adsDisable = false;
		}
	}

	public void SetAdsStateOff(){
		adsDisable = true;
		// Writing offCode means the next Awake restores the disabled state.
		PlayerPrefs.SetInt("playerLose", offCode);
		GameObject remAdsGO = null;
		try{
			remAdsGO = GameObject.Find("RemoveAds");
		}catch{
			Debug.LogWarning("GameObject RemoveAds not found. This is NO GOOD !");
		}
		if(remAdsGO){
			remAdsGO.SetActive(false);
		}
	}
}
