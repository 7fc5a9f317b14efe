/*
 * Garage car selector that builds its car list from this object's children and shows one car at a
 * time. NextCar and PrevCar cycle through the list with wrap-around. ShowCar toggles the padlock,
 * Select, Buy and Price objects by the shown car's CarLocked state. ChooseCar stores the index
 * under "playerCar" and loads the menu scene. The second car is unlocked only while the stored car
 * flag equals buyNewCarCode.
 */
using UnityEngine;

public class CarList : MonoBehaviour {

	public Transform[] carList;

	private int currentCar = 0;
	private int currentLevel = 0;
	
	private Transform padlockT = null;
	private Transform selectCarT = null;
	private Transform btnBuyT = null;
	private Transform priceT = null;

	private int buyNewCarCode = 404838;

	private void Start () {
		
		Transform thisT = transform;
		int i = 0;
		if(PlayerPrefs.HasKey("playerLevel")){
			currentLevel = PlayerPrefs.GetInt("playerLevel");
		}
		
		InitGO();
		
		// The Inspector array is replaced by the children in hierarchy order, so index 1 is always
		// the second child.
		carList = new Transform[thisT.childCount];
		foreach(Transform child in thisT){
			carList[i++] = child;
		}
		
		if(PlayerPrefs.HasKey("2sQtVhi5L4") && PlayerPrefs.GetInt("2sQtVhi5L4") == buyNewCarCode){
			carList[1].gameObject.GetComponent<CarLocked>().Unlocked();
		}

		if(PlayerPrefs.HasKey("playerCar")){
			currentCar = PlayerPrefs.GetInt("playerCar");
		}
		// A saved choice of car 1 without the unlock value falls back to car 0, and that fallback
		// is written back.
		if(currentCar == 1){
			if(PlayerPrefs.HasKey("2sQtVhi5L4") && PlayerPrefs.GetInt("2sQtVhi5L4") == buyNewCarCode){
				currentCar = 1;
			}else{
				currentCar = 0;
				PlayerPrefs.SetInt("playerCar", currentCar);
			}
		}
		
		ShowCar(currentCar);
	}

	private void InitGO(){
		try{
			padlockT = GameObject.Find("Padlock").transform;
		}catch{
			Debug.LogWarning("GameObject Padlock not found. This is NO GOOD !");
		}
		try{
			selectCarT = GameObject.Find("Select").transform;
		}catch{
			Debug.LogWarning("GameObject Select not found. This is NO GOOD !");
		}
		try{
			btnBuyT = GameObject.Find("Buy").transform;
		}catch{
			Debug.LogWarning("GameObject Buy not found. This is NO GOOD !");
		}
		try{
			priceT = GameObject.Find("Price").transform;
		}catch{
			Debug.LogWarning("GameObject Price not found. This is NO GOOD !");
		}
	}

	public void NextCar () {
		HideCar(currentCar);
		currentCar++;
		// With 3 cars, index 2 + 1 = 3 wraps to 0; PrevCar takes 0 - 1 = -1 to 2.
		if (currentCar == carList.Length){
			currentCar = 0;
		}
		ShowCar(currentCar);
	}
	
	public void PrevCar () {
		HideCar(currentCar);
		currentCar--;
		if (currentCar == -1){
			currentCar = (carList.Length - 1);
		}
		ShowCar(currentCar);
	}

	public void ChooseCar(){
		PlayerPrefs.SetInt("playerCar", currentCar);
		Application.LoadLevel("menu");
	}
	
	private void HideCar (int carIndex) {
		carList[carIndex].gameObject.SetActive(false);
	}

	private void ShowCar (int carIndex) {
		carList[carIndex].gameObject.SetActive(true);
		
		// Every child must carry a CarLocked component for this lookup.
		if(carList[carIndex].gameObject.GetComponent<CarLocked>().carLocked){
			if(padlockT){
				padlockT.gameObject.SetActive(true);
			}
			if(selectCarT){
				selectCarT.gameObject.SetActive(false);
			}
			if(btnBuyT){
				btnBuyT.gameObject.SetActive(true);
			}
			if(priceT){
				priceT.gameObject.SetActive(true);
			}
		}else{
			if(padlockT){
				padlockT.gameObject.SetActive(false);
			}
			if(selectCarT){
				selectCarT.gameObject.SetActive(true);
			}
			if(btnBuyT){
				btnBuyT.gameObject.SetActive(false);
			}
			if(priceT){
				priceT.gameObject.SetActive(false);
			}
		}
	}
	
	public void UnlockExtraCar(){
		carList[1].gameObject.GetComponent<CarLocked>().Unlocked();
		// Redrawing the current car refreshes the padlock and buttons if car 1 is on screen.
		ShowCar(currentCar);
	}
}
