/*
 * Finish line that tracks which checkpoints the car has passed. When the car enters with every
 * checkpoint set, it sends RaceOver to the object named GUIController. Checkpoints must be hit in
 * order, because SetCheckPointState sets an index only once the one before it is set.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour {

	public bool[] checkpoint;
	private Transform guiControllerT;
	
	void Start()
	{
		InitGO();
	}

	void InitGO()
	{
		try
		{
			guiControllerT = GameObject.Find("GUIController").transform;
		}
		catch
		{
			Debug.LogWarning("GameObject GUIController not found. This is NO GOOD !");
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "CarCollider")
		{
			if(AllCheckPointsChecked())
			{
				guiControllerT.gameObject.SendMessage("RaceOver");
			}
		}
	}
	
	/// <summary>
	/// Counts the true entries and compares with the length; an empty array therefore counts as all
	/// checked.
	/// </summary>
	bool AllCheckPointsChecked()
	{
		bool result = false;
		
		int count=0;
		foreach(bool b in checkpoint)
		{
			if(b) count++;
		}
		
		if(count==checkpoint.Length) result = true;
		
		return result;
	}
	
	/// <summary>
	/// Example: with three checkpoints, hitting 1 before 0 is ignored, while 0 then 1 sets both.
	/// Ids below zero or at or past the array length are ignored.
	/// </summary>
	public void SetCheckPointState(int _id)
	{
		if(_id == 0) checkpoint[_id]=true;
		
		else if(_id > 0 && _id < checkpoint.Length)
		{
			if(checkpoint[_id-1])
			{
				checkpoint[_id]=true;
			}
			else return;
		}
	}
	
}
