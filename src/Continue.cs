/*
 * Button that calls SetPause on the Paused component of the object named Paused, looked up once in
 * Awake; if that object is missing, clicks do nothing.
 */
using UnityEngine;

public class Continue : Button1 {

	private Transform pausedT;
	private Paused paused;
	
	void Awake()
	{
		InitGO();
	}

	void InitGO()
	{
		try
		{
			pausedT = GameObject.Find("Paused").transform;
		}
		catch
		{
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
		
	}

	public override void ButtonClick()
	{
		if(pausedT)
		{
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}
}
