/*
 * On-screen countdown that restarts from count each time the object is enabled and shows the
 * remaining seconds. Once less than half a second is left, it shows GoText, starts the Timer,
 * makes the Player-tagged rigidbody non-kinematic and deactivates itself after disableTextTime.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {
	
	private float timeLeft;
	public float count = 4;
	private bool stopTimer = false;
	public Timer timer;
	public string GoText = "GO !!!";
	public float disableTextTime = 2.0f;
	
	void OnEnable()
	{
		timeLeft = count;
		stopTimer = false;
	}
	
	void Update () {
		if(!stopTimer)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft>0.5f)
			{
				// ToString("0") rounds, so with count 4 the text reads 4, 3, 2, 1 and switches to
				// GoText at 0.5 seconds left.
				guiText.text = timeLeft.ToString("0");
			}
			else
			{
				guiText.text = GoText;
				// Setting stopTimer keeps the start actions from running again until the next
				// OnEnable.
				stopTimer = true;
				
				timer.StartTimer();
				GameObject p = GameObject.FindGameObjectWithTag("Player");
				p.rigidbody.isKinematic = false;
				
				Invoke("DisableText",disableTextTime);
			}
		}
	}
	
	void DisableText()
	{
		gameObject.SetActive(false);
	}
}
