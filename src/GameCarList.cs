/*
 * In the race scene, keeps only the saved car active. It moves that car to the StartPoint object's
 * pose and points the camera rig's AutoCam at it.
 */
using UnityEngine;

public class GameCarList : MonoBehaviour {
	
	public Transform[] carList;
	private int currentCar;
	private Transform carStartPointT = null;
	private Transform autoCamT = null;
	private int buyNewCarCode = 404838;
	
	private void Start () {
		
		Transform thisT = transform;
		int i = 0;

		if(PlayerPrefs.HasKey("playerCar")){
			currentCar = PlayerPrefs.GetInt("playerCar");
		}
		// This fallback matches the garage: car 1 without the unlock value reverts to car 0, and
		// that is saved.
		if(currentCar == 1){
			if(PlayerPrefs.HasKey("2sQtVhi5L4") && PlayerPrefs.GetInt("2sQtVhi5L4") == buyNewCarCode){
				currentCar = 1;
			}else{
				currentCar = 0;
				PlayerPrefs.SetInt("playerCar", currentCar);
			}
		}

		InitGO();
		
		carList = new Transform[thisT.childCount];
		foreach(Transform child in thisT){
			carList[i++] = child;
			// i has already been incremented, so i-1 is this child's index; every other child is
			// deactivated.
			if( (i-1) != currentCar ){
				child.gameObject.SetActive(false);
			}
		}
		if(carStartPointT){
			// currentCar must be below the child count for these lookups.
			carList[currentCar].transform.position = carStartPointT.position;
			carList[currentCar].transform.rotation = carStartPointT.rotation;
		}
		if(autoCamT){
			autoCamT.gameObject.GetComponent<AutoCam>().SetTarget(carList[currentCar]);
		}
	}
	
	private void InitGO(){
		try{
			carStartPointT = GameObject.Find("StartPoint").transform;
		}catch{
			Debug.LogWarning("GameObject StartPoint not found. This is NO GOOD !");
		}
		try{
			autoCamT = GameObject.Find("Multipurpose Camera Rig").transform;
		}catch{
			Debug.LogWarning("GameObject Multipurpose Camera Rig not found. This is NO GOOD !");
		}
	}
}
