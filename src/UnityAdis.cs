using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdis : MonoBehaviour {

public bool initUnityAds=false;

  [System.NonSerialized] //we are going to set it in the code but do not want to show in the inspector.
  public bool initIsReady = false;
  
  public string GameId=string.Empty;
  
  public bool showAdsImmediately=false;
  public bool exitFromGameAfterShow=false;

  void  Start (){

  Time.timeScale=1.0f;

	  if(initUnityAds && !AdsEnable.Instance.adsDisable){
		Advertisement.Initialize (GameId, false);
		// Set as soon as Initialize is called, not on an SDK callback; InitSceneController polls
		// this flag.
		initIsReady = true;//it is a flag psuedo mutex
	  }
	  
	  if(showAdsImmediately){ShowUnityAdis();}
  }

  
////////////////Unity Adis
public void ShowUnityAdis(){

 if(!AdsEnable.Instance.adsDisable){
    // When set, the app quits one second after showing an ad, or at once if no ad is ready or ads
    // are disabled.
    if (exitFromGameAfterShow)
    {
        if (Advertisement.isReady())
        {
            Advertisement.Show();
            //forexit adwise
            Invoke("Exit", 1);
        }
        else
        {
            Exit();
        }
    }
    else
    {
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }
}
else {

								if (exitFromGameAfterShow) {
	Exit ();
								}
}
}

//forexit
void  Exit (){
		Application.Quit();
	}

}
