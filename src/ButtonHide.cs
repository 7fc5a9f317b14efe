/*
 * Keeps a GUIText hidden from Awake until hideTime seconds after Start, then shows it; without a
 * GUIText it does nothing.
 */
using UnityEngine;

public class ButtonHide : MonoBehaviour {
	
	public float hideTime = 1.0f;
	
	void Awake()
	{
		if(guiText)guiText.enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		Invoke("UnhideButton",hideTime);
	}
	
	void UnhideButton()
	{
		if(guiText)guiText.enabled = true;
	}
}
