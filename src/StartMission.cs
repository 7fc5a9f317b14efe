/*
 * Button that shows the mission through Missions, then deactivates its own GameObject.
 */
using UnityEngine;

public class StartMission : Button1 {
	
	public Missions missions;
	
	public override void ButtonClick ()
	{
		missions.ShowMission();
		gameObject.SetActive(false);
	}
}
