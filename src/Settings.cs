/*
 * Stores the control scheme under the "Control" preference, which Exit reads: 1 (the default) is
 * steering wheel and 2 is buttons. The button for the current choice is made non-interactable, and
 * choosing a scheme also hides the window.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public int selectedOption;
	public GameObject window;

	public UnityEngine.UI.Button b1;
	public UnityEngine.UI.Button b2;
	
	// Use this for initialization
	void Start () 
	{
		selectedOption = PlayerPrefs.GetInt("Control",1 );
		
		if(selectedOption == 1)
		{
			
			
			b1.interactable = false;
			b2.interactable = true;
		}
		else if(selectedOption == 2)
		{
			b1.interactable = true ;
			
			b2.interactable = false;
		}
	}
	
	public void Steer()
	{
		selectedOption = 1;
		PlayerPrefs.SetInt("Control", selectedOption);
		window.SetActive(false);
		b1.interactable = false;
		b2.interactable = true;
	}
	
	public void Buttons()
	{
		selectedOption = 2;
		PlayerPrefs.SetInt("Control", selectedOption);
		window.SetActive(false);
		b1.interactable = true;
		b2.interactable = false;
	}
}
