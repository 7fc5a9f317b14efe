/*
 * Shows 100000 money only when the first-mission key holds openNewCarCode, otherwise 0.
 */
using UnityEngine;

public class MoneyInGarage : MonoBehaviour {
private int openNewCarCode=710439;
	
void  Start (){
		string strMoney="money : 0";
		if(PlayerPrefs.HasKey("2sQtVhi5L4") && PlayerPrefs.GetInt("2sQtVhi5L4") == openNewCarCode){
				strMoney="money : 100000";
		}
		 guiText.text=strMoney;
	
}
	
	public void  NoMoney (){
		guiText.text="money : 0";
	}
}
