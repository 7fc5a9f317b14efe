/*
 * Runs a sequence of missions set up in the inspector and keeps the current index in PlayerPrefs
 * under "current_mission". It drives GUIController through the brief, start, timer, progress and
 * completion steps. A mission's prefab is activated on start and deactivated on completion,
 * restart or cancel. The gold tally is reset on each of those.
 */
using UnityEngine;


[System.Serializable]
public class MissionDef{

	[SerializeField]
	public Texture2D briefPic;
	[SerializeField]
	public string briefText;
	[SerializeField]
	public GameObject missionPrefab;
	[SerializeField]
	public int awardPerOne;
	[SerializeField]
	public string preface;
	[SerializeField]
	public bool showCount;
	[SerializeField]
	public float outTime;
}


public class Missions : MonoBehaviour {

public MissionDef[] mission;

public int curMission=0; 
public GUIController guiController;
private int goldCount=0;
private int goldFinded=0;
private int openNewCarCode=710439;  

	void  Start (){
		if(PlayerPrefs.HasKey("current_mission"))
				{curMission = PlayerPrefs.GetInt("current_mission");}
		else{PlayerPrefs.SetInt("current_mission",curMission);}
		
		// Once every mission is done, curMission equals mission.Length and the start button stays
		// hidden.
		if(curMission<mission.Length){
		guiController.ShowStartMissionButton();
}}
	public void  ShowMission (){
		guiController.ShowBrief(mission[curMission]);
		}
		
	public void  StartMission (){
		guiController.HideBrief(true);
		// An outTime of zero means no timer is set.
		if(mission[curMission].outTime!=0){
		guiController.SetTimer(mission[curMission].outTime);}
		mission[curMission].missionPrefab.SetActive(true);
		
		}
		
		
	
	public void  AbortMission (){
		guiController.HideBrief(false);

		}
		
	public void  MissionComplete (){
		if(curMission==0){
			// Completing the first mission stores openNewCarCode under the key that MoneyInGarage
			// checks in its Start.
			PlayerPrefs.SetInt("2sQtVhi5L4",openNewCarCode);
		}
		mission[curMission].missionPrefab.SetActive(false);
		guiController.MissionComplete();
		if(curMission<mission.Length){
		// Increments and saves the index in one step. With three missions, finishing index 1 saves
		// 2 and the button shows. Finishing index 2 saves 3, which hides it.
		PlayerPrefs.SetInt("current_mission",curMission+=1 );
		}
		
		if(curMission<mission.Length){
		guiController.ShowStartMissionButton();}
		goldFinded=0;}
		
		
  
  public void  GoldFinded (){
  // Adds the mission's award value per pickup, so the total is award, not item count.
  goldFinded+=mission[curMission].awardPerOne;
  guiController.UpdateMissionStatus(goldFinded.ToString());
  }
  
  public void  SetGoldCount ( int count  ){
  goldCount=count;
  guiController.SetMissionString(mission[curMission].preface,EpilogueString());
  }
  
   string EpilogueString (){
	   string numBounty=string.Empty;
	   if(mission[curMission].showCount){
	  // With awardPerOne 50 and goldCount 4 this gives " / 200". Without showCount the suffix is
	  // empty.
	  numBounty= " / "+mission[curMission].awardPerOne*goldCount;}
	return numBounty;
   }
  public void  RaceStarted (){
  guiController.StartCountdown();
  }
  
  public void  RestartRace (){
  guiController.HideMissionTimeIsOut();
  mission[curMission].missionPrefab.SetActive(false);
  goldFinded=0;

  this.StartMission();}
	public void  CancelRace (){
		guiController.HideMissionTimeIsOut();
		mission[curMission].missionPrefab.SetActive(false);
		goldFinded=0;
		guiController.HideWinLabels();
		guiController.ShowStartMissionButton();
	}
}
