/*
 * Button whose tap cancels the current race via the assigned Missions object.
 */
using UnityEngine;

public class CancelRace : Button1 {

	public Missions missions;
	
	public override void ButtonClick ()
	{
		missions.CancelRace ();
	}
}
