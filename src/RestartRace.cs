/*
 * Button whose tap restarts the race via the assigned Missions object.
 */
using UnityEngine;

public class RestartRace : Button1 {

	public Missions missions;
	
	public override void ButtonClick ()
	{
		missions.RestartRace();
	}
}
