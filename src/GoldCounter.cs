using UnityEngine;

/// <summary>
/// Placeholder with empty Start and Update.
/// </summary>
public class GoldCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
