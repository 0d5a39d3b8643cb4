using UnityEngine;

public class BackButtonScript : MonoBehaviour {

	public string backLevel;
	
	// Update is called once per frame
	void Update () 
	{
		
		// Escape loads the scene named in backLevel, so that field must name a scene in the build.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(backLevel);
		}
		
	}
}
