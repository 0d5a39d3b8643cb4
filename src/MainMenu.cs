/*
 * Maps CFInput key presses to menu actions. R and M open web pages, B, S and C load the main menu,
 * level and credit scenes, E quits the application, and V shows or hides the assigned canvas.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	
	public GameObject canvas;
	bool set;
	
	
	void Update () 
	{
		
		if(CFInput.GetKeyDown(KeyCode.R))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.realbackyardparking");
		}
		if(CFInput.GetKeyDown(KeyCode.B))
		{
			Application.LoadLevel("Main_Menu");
		}
		
		if(CFInput.GetKeyDown(KeyCode.S))
		{
			Application.LoadLevel("LevelScene");
		}
		
		if(CFInput.GetKeyDown(KeyCode.M))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		
		if(CFInput.GetKeyDown(KeyCode.C))
		{
			Application.LoadLevel("Credit Scene");
		}
		
		if(CFInput.GetKeyDown(KeyCode.E))
		{
			Application.Quit();
		}
		
		if(CFInput.GetKeyDown(KeyCode.V))
		{
			if(canvas.activeSelf)
			{
				canvas.SetActive(false);
			}
			else
			{
				canvas.SetActive(true);
					
			}
		}
		
		
	}
}
