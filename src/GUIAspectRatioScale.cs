/*
 * Sizes a GUI element as a percentage of screen width or height while keeping its texture's aspect
 * ratio. Start turns sizePercent into a scale for a square screen, using the texture's proportions
 * when a named texture is present. SetScale then corrects that scale for the real screen ratio.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	
	public SizeBy sizeBy;
	public float sizePercent;
	/// <summary>
	/// Default scale used when no named texture is found.
	/// </summary>
	private Vector2 scaleOnRatio1 = new Vector3(0.1f,0.1f,1);
	
	void Start () {
		
		if(GUITextureExist())
		{
			Texture2D t = 
				(Texture2D)guiTexture.texture;
			
			float p = sizePercent * 0.01f;
	
			if(sizeBy==SizeBy.Width)
			{
				// Example: 20 percent of width on a 200x100 texture gives (0.2, 0.1); on an
				// 800x480 screen SetScale makes y 0.1*1.667 = 0.167, so the drawn height is 80
				// pixels, half the 160-pixel width.
				scaleOnRatio1 = new Vector3(	p,
												p*((float)t.height/t.width),
												1);
			}
	
			else if(sizeBy==SizeBy.Height)
			{
				scaleOnRatio1 = new Vector3(	p*((float)t.width/t.height),
												p,
												1);
			}
		}
		
		SetScale();
	}
	
	void SetScale () {
		
		if(sizeBy==SizeBy.Width)
		{
			float ratio = (float)Screen.width/Screen.height;
						
			transform.localScale = new Vector3(	scaleOnRatio1.x,
												ratio*(scaleOnRatio1.y),
												1);
		}
		
		else if(sizeBy==SizeBy.Height)
		{
			float ratio = (float)Screen.height/Screen.width;
						
			transform.localScale = new Vector3(	ratio*(scaleOnRatio1.x),
												scaleOnRatio1.y,
												1);
		}
	}
	
	bool GUITextureExist()
	{
		bool result = false;
		
		if(guiTexture && guiTexture.texture!=null
			&& guiTexture.texture.name.Equals(string.Empty)==false)
		{
			result = true;
		}
		
		return result;
	}
}
