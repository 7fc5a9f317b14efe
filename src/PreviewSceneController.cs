/*
 * This script controls the GUI of Preview scene, 
 * should be attached to any GameObject. 
*/
using UnityEngine;
using ChartboostSDK;

public class PreviewSceneController : MonoBehaviour {
  public string[] levels;
  
  private Transform levelLabelT;
  private Transform loadingLabelT;
  private int currentLevel=0;

  
  //Invoke ad flow
  public float waitForAds=5;
  
 /// <summary>
 /// Removed again in OnDisable, so a disabled or destroyed controller no longer receives Chartboost
 /// events.
 /// </summary>
 void OnEnable() {
     // Listen to all impression-related events
     Chartboost.didCloseInterstitial += didCloseInterstitial;
     Chartboost.didDisplayInterstitial += didDisplayInterstitial;
 }
 
 void OnDisable() {
	 // Remove event handlers
	 Chartboost.didCloseInterstitial -= didCloseInterstitial;
	 Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	 
 }

 /// <summary>
 /// Loads the saved level after waitForAds seconds; a displayed interstitial cancels that timer,
 /// and closing it starts the full wait again.
 /// </summary>
 void  Start (){
	 
	 InitGO();
	 if (PlayerPrefs.HasKey("playerLevel")){
		 currentLevel=PlayerPrefs.GetInt("playerLevel");
	 }

	//text of scene level.
	 if (levelLabelT) { levelLabelT.gameObject.GetComponent<GUIText>().text = "LEVEL " + (currentLevel + 1); }
     	//this enables to test last and comming soon
     if (currentLevel >= levels.Length - 1) {
         // From the last entry on, the saved level is set back to the second-to-last, so later
         // previews reopen that one; this visit still loads levels[currentLevel].
         PlayerPrefs.SetInt("playerLevel", levels.Length - 2);
         if (loadingLabelT) { loadingLabelT.gameObject.GetComponent<GUIText>().text = "Coming Soon ..."; }
     }
    if (!AdsEnable.Instance.adsDisable) {
        Chartboost.showInterstitial(CBLocation.Default);
    }
    Invoke("LoadGame", waitForAds);
     
}
	
	void  InitGO (){
		try{
			levelLabelT=GameObject.Find("LevelLabel").transform;
		}catch{
			Debug.LogWarning("GameObject LevelLabel not found. This is NO GOOD !");
		}
		try{
			loadingLabelT=GameObject.Find("LoadingLabel").transform;
		}catch{
			Debug.LogWarning("GameObject LoadingLabel not found. This is NO GOOD !");
		}
	}
	
  void  LoadGame (){   Application.LoadLevel(levels[currentLevel]); }
  
  void didCloseInterstitial(CBLocation location) {
   Invoke("LoadGame", waitForAds);
  }
 
 //Triggered when an interstitial has been displayed on the screen
  void didDisplayInterstitial(CBLocation location) {
   CancelInvoke("LoadGame");
  }
 
 
}
