/*
 * Parent of a set of gold cubes that counts children tagged "Gold" once in Awake. Each enable
 * makes every child visible again. Each find is forwarded to Missions, and MissionComplete is
 * called when all are found.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

	private int goldCount = 0;
	private int goldFinded = 0;
	
	private Missions missions;

	private void Awake () {
		
		InitGO();
		
		foreach (Transform child in transform){
			if(child.tag == "Gold"){//count number of golds
				goldCount++;
			}
		}
	}

	private void OnEnable () {
		
		// Re-enabling restarts the found count and reactivates every child, so the set can be
		// collected again.
		goldFinded = 0;
		foreach (Transform child in transform){
			child.gameObject.SetActive(true);
			if(child.gameObject.GetComponent<MeshRenderer>()){
				child.gameObject.GetComponent<MeshRenderer>().enabled = true;
			}
		}
		if(missions){
			missions.SetGoldCount(goldCount);
		}
	}
	
	private void InitGO(){

		try{
			missions = GameObject.Find("Missions").GetComponent<Missions>();
		}catch{
			Debug.LogWarning("GameObject Missions not found. This is NO GOOD !");
		}
	}

	public void GoldFind () {
		goldFinded++;
		if(missions){
			missions.GoldFinded();

			// With 4 gold children, the fourth GoldFind completes the mission.
			if(goldFinded == goldCount){
				missions.MissionComplete();
			}
		}
	}
}
