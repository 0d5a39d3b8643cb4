using UnityEngine;
using System.Collections;

public class cone : MonoBehaviour {
	public bool set = false;
	public UnityEngine.UI.Image coneGUI;

	// Use this for initialization
	void Start () 
	{
		coneGUI.enabled = false;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// When set, shows the hit marker and starts one coroutine that clears the marker and the flag.
		if(set && !coneGUI.enabled)
		{
			
			coneGUI.enabled = true;
			
			StartCoroutine(Display());
		}
	}
	
	IEnumerator Display()
	{
		yield return new WaitForSeconds(2f);
		coneGUI.enabled = false;
		set = false;
	}
}
