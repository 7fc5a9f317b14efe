using UnityEngine;
using ChartboostSDK;

public class Paused : MonoBehaviour {

	public GUIController guiController;
	private bool paused=false;

void  Start (){
		guiController.Unpaused();
	}
	
	void  Update (){

	  if (Input.GetKeyDown("escape"))
	  {
		  SetPause();
	  }
	  
	}


/// <summary>
/// paused becomes true only when the delayed Pause runs, 0.25 seconds later; a second call before
/// then cancels it. Any interstitial is shown there, unless ads are disabled.
/// </summary>
public void  SetPause (){
		if(IsInvoking("Pause"))
		{
		CancelInvoke("Pause");
		}
		else if(paused==false)
		{
		Invoke("Pause",0.25f);
		}
		else
		{
		guiController.Unpaused();
		paused=false;}
		}
		
		
		void Pause(){
		 if(AdsEnable.Instance && !AdsEnable.Instance.adsDisable){
		 	Chartboost.showInterstitial(CBLocation.Default);
		 }
		 
		guiController.Paused();
		paused=true;
		}
		
}
