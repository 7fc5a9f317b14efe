/*
 * Holds a per-car locked flag, starting locked, which Unlocked and Locked set.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour {

	public bool carLocked = true;
	
	public void Unlocked()
	{
		carLocked = false;
	}
	
	public void Locked()
	{
		carLocked = true;
	}
}
