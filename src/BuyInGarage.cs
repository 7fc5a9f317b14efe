/*
 * Garage buy button that acts only when the stored car flag holds openNewCarCode. It then moves
 * the flag to buyNewCarCode, unlocks the extra car and calls NoMoney on the money display.
 */
using UnityEngine;

public class BuyInGarage : Button1 {

	public CarList carList;
	public MoneyInGarage moneyInGarage;
	private int openNewCarCode = 710439;
	private int buyNewCarCode = 404838;
	
	public override void ButtonClick(){
		if(PlayerPrefs.HasKey("2sQtVhi5L4") && PlayerPrefs.GetInt("2sQtVhi5L4") == openNewCarCode){
			PlayerPrefs.SetInt("2sQtVhi5L4", buyNewCarCode);
			carList.UnlockExtraCar();
			moneyInGarage.NoMoney();
		}
	}
	
	private bool CanBuyCar(){
		return false;
	}
}
