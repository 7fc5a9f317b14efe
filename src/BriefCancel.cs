/*
 * Button that, when tapped, asks the assigned Missions object to abort the mission.
 */
using UnityEngine;

public class BriefCancel : Button1 {
	
	public Missions missions;
	
	public override void ButtonClick ()
	{
		missions.AbortMission();
	}
}
