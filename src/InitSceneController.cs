/*
 * Waits for the Unity Ads and AdColony components to report initialization, then loads the "menu"
 * scene. Start finds both ad objects, polls their flags once a second from one second on, and
 * schedules a fallback load after waitForAds seconds. When ads are disabled it loads at once.
 */
using UnityEngine;
using ChartboostSDK;

public class InitSceneController : MonoBehaviour {

	private Transform unityAdisT;
	private Transform adcolonyAdisT;
	private UnityAdis unityAds;
	private AdcolonyAdis adcolonyAds;
	/// <summary>
	/// Seconds before the fallback load runs, whether or not the ads are ready.
	/// </summary>
	public float waitForAds=5;
	private string nextLevelName="menu";

	void  Start (){
		if(!AdsEnable.Instance.adsDisable){
		InitGO();
		if (unityAdisT) { unityAds=unityAdisT.gameObject.GetComponent<UnityAdis>(); }
		if (adcolonyAdisT) { adcolonyAds=adcolonyAdisT.gameObject.GetComponent<AdcolonyAdis>(); }
		
		InvokeRepeating("LoadAdsTest",1,1);
		Invoke("LoadGame",waitForAds);}
		else{
			LoadGame();
		}
		
	}
	
	void  InitGO (){
		try{
		unityAdisT=GameObject.Find("UnityAdis").transform;
		}catch{
			Debug.LogWarning("GameObject UnityAdis not found. This is NO GOOD !");
		}
		
		try{
		adcolonyAdisT=GameObject.Find("AdcolonyAdis").transform;
		}catch{
			Debug.LogWarning("GameObject AdcolonyAdis not found. This is NO GOOD !");
		}
	}
	

	
	void LoadAdsTest(){
		//temporary for checking adds
		if( adcolonyAds && adcolonyAds.initIsReady && unityAds && unityAds.initIsReady ){
			
			Application.LoadLevel(nextLevelName);
		}
		
	}
	
	
	void  LoadGame (){
		Debug.LogWarning("Some of Ads fail on load");
		 Application.LoadLevel(nextLevelName);
	}
}
