/*
 * Hidden button that SetState reveals: it shows "Next Level", or for a restart shows "Restart
 * Level" and, one second later, calls SetPause on the Paused object. Any click loads the "preview"
 * scene.
 */
using UnityEngine;

public class ButtonFinish : Button1 {

	private Transform pausedT;
	
	void Awake()
	{
		guiText.enabled = false;
		InitGO();
	}

	void InitGO()
	{
		try
		{
			// GameObject.Find returns null when nothing matches, so reading transform throws and
			// the catch logs a warning, leaving pausedT null.
			pausedT = GameObject.Find("Paused").transform;
		}
		catch
		{
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
		
	}

	public override void ButtonClick ()
	{
		Application.LoadLevel("preview");
	}
	
	public void SetState(State state)
	{
		guiText.enabled = true;
		
		if(state == State.NextLevel)
		{
			guiText.text = "Next Level";
		}
		else if(state == State.Restart)
		{
			guiText.text = "Restart Level";
			Invoke("ShowPause",1);
		}
	}

	void ShowPause()
	{
		if(pausedT)
		{
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}
}
