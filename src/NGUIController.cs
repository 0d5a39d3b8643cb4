/*
 * Turns a press state into an analog value in input that ramps toward 1 while held and toward 0
 * when released. At a time of 5, a full sweep takes 0.2 seconds.
 */
using UnityEngine;

public class NGUIController : MonoBehaviour {
	
	public float input;
	private bool pressing;
	public float time = 5.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnPress( bool isPressed)
	{
		if (isPressed) 
		{
			pressing = true;
		}
		else 
		{
			pressing = false;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(pressing)
		{
			input += Time.deltaTime * time;
		}
		else
		{
			input -= Time.deltaTime * time;	
		}
		
		
		if(input < 0.0f)
		{
			input = 0.0f;	
		}
		
		if(input > 1.0f)
		{
			input = 1.0f;	
		}
	}
}
