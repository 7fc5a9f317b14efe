/*
 * On each enable, moves the object tagged Player to this object's position and rotation, zeroes
 * its rigidbody motion and makes it kinematic, then notifies the Missions component found in
 * Awake.
 */
using UnityEngine;

public class StartRace : MonoBehaviour {
	private	Missions	missions;

	void Awake() {
		InitGO ();
	}

	void InitGO() {
		try {
			missions = GameObject.Find ("Missions").GetComponent<Missions> ();
		} catch {
			Debug.LogWarning("GameObject Missions not found. This is NO GOOD !");
		}		
	}

	void OnEnable() {
		MoveCarToStartPos ();
	}

	void MoveCarToStartPos() {
		Transform	player;

		player	= GameObject.FindGameObjectWithTag ("Player").transform;
		player.position	= transform.position;
		player.rotation	= transform.rotation;
		player.gameObject.rigidbody.velocity	= Vector3.zero;
		player.gameObject.rigidbody.angularVelocity	= Vector3.zero;
		player.gameObject.rigidbody.isKinematic	= true;
		// Skipped when the lookup in Awake failed and missions stayed null.
		if (missions) {
			missions.RaceStarted();
		}
	}
}
