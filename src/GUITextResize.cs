/*
 * Scales a GUIText's font size in proportion to screen height against the basicHeight reference;
 * e.g. size 20 at height 480 becomes 30 at 720.
 */
using UnityEngine;

public class GUITextResize : MonoBehaviour {
	
	public int basicHeight = 480;
	
	void Awake()
	{
		if(guiText)
		{
			float ratio = (float)guiText.fontSize/basicHeight;
			int newSize = Mathf.RoundToInt(Screen.height*ratio);
			guiText.fontSize = newSize;
		}
	}
}
