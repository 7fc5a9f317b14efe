/*
 * Base class for touch buttons drawn with a GUIText: each frame it checks whether the first touch
 * began inside the element's screen rectangle, then plays a click sound, shrinks and reddens the
 * text, calls the overridable ButtonClick, and restores the look after clickDelay seconds. The
 * buttonPressed flag blocks repeat clicks until that restore runs.
 */
using UnityEngine;

public class Button1 : MonoBehaviour {

	public float clickDelay = 0.5f;
	
	private Rect rect;
	private bool buttonPressed = false;
	
	private int originFontSize;
	private Color originFontColor;
	
	private string clickSound = "click_letter";
	
	public virtual void Start()
	{
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
		
		// The screen rectangle is read once here, so later moves or resizes of the element are not
		// picked up.
		rect = GetComponent<GUIElement>().GetScreenRect();
	}
	
	void Update()
	{
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Began)
			{
				Touch touch = Input.GetTouch(0);
				if(rect.Contains(touch.position)) ButtonClickState();
			}
		}
	}
	
	void ButtonClickState()
	{
		if(guiText && !buttonPressed)
		{
			GetComponent<AudioSource>().Play();
			
			originFontSize = guiText.fontSize;
			// Shrinks the text to 95 percent, e.g. size 40 becomes RoundToInt(38.0) = 38.
			guiText.fontSize = Mathf.RoundToInt(GetComponent<GUIText>().fontSize*0.95f);
			
			originFontColor = guiText.color;
			guiText.color = new Color(255,0,0);
			
			buttonPressed=true;
			ButtonClick();
			// The original size and color saved above are put back only by this delayed call,
			// which also clears buttonPressed.
			Invoke("RestoreButtonState",clickDelay);
		}
	}
	
	void RestoreButtonState()
	{
		guiText.fontSize = originFontSize;
		guiText.color = originFontColor;
		
		buttonPressed = false;
	}
	
	public virtual void ButtonClick()
	{
		//do something on sub class
	}
	
}
