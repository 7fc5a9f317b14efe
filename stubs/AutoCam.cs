// Plain stand-in for the Standard Assets camera rig (AutoCam): it keeps the target it follows and
// moves no camera.
using UnityEngine;

public class AutoCam : MonoBehaviour {
	public Transform target { get; private set; }

	public void SetTarget(Transform newTarget) { target = newTarget; }
}
