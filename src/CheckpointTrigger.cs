/*
 * Checkpoint trigger that, when a collider tagged CarCollider enters, reports its id to the
 * FinishTrigger on the object named Finish, which accepts ids only in order.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour {
	
	public int id;
	
	private Transform finishT;
	
	void Start()
	{
		InitGO();
	}

	void InitGO()
	{
		try
		{
			finishT = GameObject.Find("Finish").transform;
		}
		catch
		{
			Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "CarCollider")
		{
			// finishT stays null when the Finish lookup failed, and then the hit is not reported.
			if(finishT)
			{
				finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);
			}
		}
	}
	
}
