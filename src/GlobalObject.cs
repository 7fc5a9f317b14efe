/*
 * Keeps a single persistent instance across scene loads: any later copy destroys its own
 * GameObject in Awake, so only the first survives.
 */
using UnityEngine;

public class GlobalObject : MonoBehaviour {
	
	//singleton
	
	public static GlobalObject Instance {get; private set;}	
	
	public bool isShowAdcolony = false;
	
	void Awake()
	{
		if(Instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}

}
