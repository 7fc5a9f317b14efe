/*
 * Button that clears the audio pause and sets the time scale back to 1, even when no scene is
 * named, then loads levelName or, if it is null or empty, logs a warning.
 */
using UnityEngine;

public class LoadLevel : Button1 {

	public string levelName;
		
	public override void ButtonClick ()
	{
		AudioListener.pause=false;
		Time.timeScale = 1;
		
		if(levelName != null && !levelName.Equals(string.Empty))
		{
			Application.LoadLevel(levelName);
		}
		else
		{
			Debug.LogWarning("Level Scene not setup");
		}
	}
}
