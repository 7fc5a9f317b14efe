/*
 * Car selection button that, depending on its action setting, moves to the next car, moves to the
 * previous car, or chooses the current one. It does this through the CarList component on the
 * object named CarList, which Awake looks up once.
 */
using UnityEngine;

public class SelectCar : Button1 {

	public enum Action{Next,Prev,Select};
	public Action action;
	
	private Transform carListT;
	private CarList carList;
	
	void Awake()
	{
		InitGO();
		
		// The component is fetched only when the lookup succeeded; otherwise carList stays null.
		if(carListT)
		carList = carListT.gameObject.GetComponent<CarList>();
	}
	
	void InitGO()
	{
		try
		{
			carListT = GameObject.Find("CarList").transform;
		}
		catch
		{
			Debug.LogWarning("GameObject CarList not found. This is NO GOOD !");
		}
	}
	
	public override void ButtonClick ()
	{
		switch(action)
		{
			case Action.Next:
				carList.NextCar();
			break;
			
			case Action.Prev:
				carList.PrevCar();
			break;
			
			case Action.Select:
				carList.ChooseCar();
			break;
		}
	}
}
