/*
 * Button whose tap starts the mission through the assigned Missions object.
 */
using UnityEngine;

public class BriefOk : Button1 {

	public Missions missions;
	
	public override void ButtonClick ()
	{
		missions.StartMission();
	}
}
