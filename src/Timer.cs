/*
 * Counts down a race time limit and writes it to the attached GUIText every frame. InitRaceTime
 * resets the state, StartTimer records the start time, and SaveTime freezes the remaining time.
 * When the time runs out, the GUI controller is told once.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public float	timeToWin;
	private float	timeLeft;

	public bool	testMode;
	
	private bool	isSaveTime;
	private bool	startTimer;
	private float	startTime;
	
	private bool	msgSend;

	public GUIController	guiController;

	/// <summary>
	/// Seconds left, not clamped: with timeToWin 60 and StartTimer called at 10, a reading at 25
	/// gives 45, and a reading at 75 gives -5.
	/// </summary>
	public float GetTime() {
		return timeToWin - (Time.timeSinceLevelLoad - startTime);
	}

	public void SaveTime() {
		isSaveTime	= true;
		timeLeft	= timeToWin - (Time.timeSinceLevelLoad - startTime);
	}

	public void StartTimer() {
		startTimer	= true;
		startTime	= Time.timeSinceLevelLoad;
	}

	public void InitRaceTime(float time) {
		startTimer	= false;
		isSaveTime	= false;
		msgSend		= false;
		timeToWin	= time;
		guiText.text	= "Time: " + timeToWin.ToString("0.00");
	}
	
	// Update is called once per frame
	void Update () {
		if (!testMode) {	
			if (startTimer) {
				// After SaveTime, timeLeft stays frozen at the saved value until InitRaceTime.
				if (!isSaveTime) {
					timeLeft	= timeToWin - (Time.timeSinceLevelLoad - startTime);
				}
				if (timeLeft > 0f) {
					guiText.text	= "Time: " + timeLeft.ToString ("0.00");
				} else {
					guiText.text	= "Time is out ";
					// msgSend keeps the time-out message to one call until InitRaceTime clears it.
					if (!msgSend) {
						guiController.ShowMissionTimeIsOut();
						msgSend	= true;
					}
				}
			} else {
				guiText.text	= "Time: " + timeToWin.ToString ("0.00");
			}
		} else {
			// In test mode the countdown is ignored and the elapsed level time is shown instead.
			guiText.text	= "Time: " + Time.timeSinceLevelLoad.ToString ("0.00");
		}
	}
}
