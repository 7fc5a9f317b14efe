/*
 * Drives the race HUD. Pausing, the mission brief and the time-out menu freeze play by zeroing
 * Time.timeScale, pausing the AudioListener and hiding the pedals, and the matching hide methods
 * restore these. Mission progress text is built from the preface and epilogue set by
 * SetMissionString. A completed mission or finished race saves the timer when time remains. Delays
 * use Invoke with method names as strings, so those names must stay in step.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {
	
	public Transform pedals;
	public Transform menuPause;
	public Transform menuTimeIsOut;
	public Transform countdown;
	public Transform timerT;
	public Transform missionStatus;
	public Transform buttonStartMission;
	public Transform buttonFinishT;
	public Transform brief;
	public Transform labelYouWinT;
	public Transform labelNewCarT;
	public GUIText briefText;
	public GUITexture briefPic;
	
	private float delayBetweenMissions = 10;
	private bool buttonStartMissionShouldOn = false;
	private string prefaceStr;
	private string epilogueStr;

	/// <summary>
	/// Sent by FinishTrigger. With time left the clock stops and the saved level moves on; otherwise
	/// the level has to be restarted.
	/// </summary>
	private void RaceOver () {
		Timer timer = timerT.gameObject.GetComponent<Timer>();
		ButtonFinish buttonFinish = buttonFinishT.gameObject.GetComponent<ButtonFinish>();
		if(timer.GetTime() > 0){
			timer.SaveTime();
			// A missing "playerLevel" key reads as 0, so the first finish stores 1.
			PlayerPrefs.SetInt("playerLevel", PlayerPrefs.GetInt("playerLevel") + 1);
			buttonFinish.SetState(State.NextLevel);
		}else{
			buttonFinish.SetState(State.Restart);
		}
	}
	
	public void SetTimer (float outTime) {
		timerT.gameObject.SetActive(true);
		Timer timer = timerT.gameObject.GetComponent<Timer>();
		timer.InitRaceTime(outTime);
	}
	
	public void MissionComplete () {
		Timer timer = timerT.gameObject.GetComponent<Timer>();
		if(timer.GetTime() > 0){
			timer.SaveTime();
		}
		ShowWinLabels();
		// The win label, timer and mission status stay visible for five seconds before
		// HideWinLabels clears them.
		Invoke("HideWinLabels", 5);
	}
	
	private void ShowWinLabels () {
		labelYouWinT.gameObject.SetActive(true);
	}
	
	public void HideWinLabels () {
		labelYouWinT.gameObject.SetActive(false);
		timerT.gameObject.SetActive(false);
		missionStatus.gameObject.SetActive(false);
	}
	
	public void Unpaused () {
		AudioListener.pause = false;
		Time.timeScale = 1.0f;
		foreach(Transform child in menuPause){
			child.gameObject.SetActive(false);
		}
		pedals.gameObject.SetActive(true);
		if(buttonStartMissionShouldOn){
			buttonStartMission.gameObject.SetActive(true);
			buttonStartMissionShouldOn = false;
		}
	}
	
	public void Paused () {
		AudioListener.pause = true;
		Time.timeScale = 0;
		foreach(Transform child in menuPause){
			child.gameObject.SetActive(true);
		}
		pedals.gameObject.SetActive(false);
		// A visible start-mission button is hidden during pause and flagged so that Unpaused
		// brings it back.
		if(buttonStartMission.gameObject.activeSelf){
			buttonStartMission.gameObject.SetActive(false);
			buttonStartMissionShouldOn = true;
		}
	}

	public void ShowBrief (MissionDef mission) {
		AudioListener.pause = true;
		Time.timeScale = 0;
		pedals.gameObject.SetActive(false);
		brief.gameObject.SetActive(true);
		briefPic.texture = mission.briefPic;
		briefText.text = mission.briefText;
	}

	public void SetMissionString(string preface, string epilogue){
		prefaceStr = preface;
		epilogueStr = epilogue;
		// The status starts at zero; for example, preface "Gold" and epilogue "of 5" show "Gold 0
		// of 5".
		missionStatus.gameObject.guiText.text = prefaceStr + " 0 " + epilogueStr;
	}
	
	public void HideBrief (bool accept) {
		// Invoke counts scaled time, so the 0.1 s audio delay only runs once the next line
		// restores timeScale.
		Invoke("AudioListenerUnpause" , 0.1f);
		Time.timeScale = 1.0f;
		pedals.gameObject.SetActive(true);
		brief.gameObject.SetActive(false);
		// Accepting shows the mission status and removes the start button; declining puts the
		// button back for another try.
		if(accept){
			buttonStartMission.gameObject.SetActive(false);
			missionStatus.gameObject.SetActive(true);
		}else{
			buttonStartMission.gameObject.SetActive(true);
			missionStatus.gameObject.SetActive(false);
		}
	}
	
	private void AudioListenerUnpause(){
		AudioListener.pause = false;
	}
	
	public void ShowStartMissionButton (){
		// Because this Invoke delay counts scaled time, pauses lengthen the wait.
		Invoke("ShowStartMissionBtn", delayBetweenMissions);
	}
	
	private void ShowStartMissionBtn (){
		buttonStartMission.gameObject.SetActive(true);
	}
	
	public void UpdateMissionStatus (string value) {
		missionStatus.gameObject.guiText.text = prefaceStr + " " + value + " " + epilogueStr;
	}
	
	public void StartCountdown () {
		countdown.gameObject.SetActive(true);
	}
	
	public void ShowMissionTimeIsOut () {
		AudioListener.pause = true;
		Time.timeScale = 0;
		pedals.gameObject.SetActive(false);
		menuTimeIsOut.gameObject.SetActive(true);
	}
	
	public void HideMissionTimeIsOut () {
		AudioListener.pause = false;
		Time.timeScale = 1.0f;
		pedals.gameObject.SetActive(true);
		menuTimeIsOut.gameObject.SetActive(false);
	}
}
