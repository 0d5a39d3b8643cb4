/*
 * Runs the level timer on a UI Text: it counts givenTime down, turns the text red at ten seconds
 * or less, and when time runs out shows a failure message and reloads the level. Exit reads and
 * changes givenTime, clears yes to freeze it and enables the star images.
 */
using UnityEngine;
using System.Collections;

public class Counter : MonoBehaviour {

	public float givenTime;
	public UnityEngine.UI.Text timeCount;
	public UnityEngine.UI.Text LevelFail;
	public bool yes = true;
	
	public UnityEngine.UI.Image s1;
	public UnityEngine.UI.Image s2;
	public UnityEngine.UI.Image s3;
	// Use this for initialization
	void Start () 
	{
		
		timeCount = GetComponent<UnityEngine.UI.Text>();
		
		timeCount.color = Color.black;
		
		timeCount.text = "Timer:" + givenTime;
		
		s1.enabled = false;
		s2.enabled = false;
		s3.enabled = false;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame schedules one CountDown two seconds later, so the timer holds for the first
		// two seconds and then steps once per frame.
		StartCoroutine(TimerStart());
	
	}
	
	
	void CountDown()
	{
		
		// While yes is false the value stays frozen but the text is still refreshed.
		if(yes)
		{
		givenTime = givenTime - Time.deltaTime;
		}
		timeCount.text = "Timer:" + Mathf.Round(givenTime);
		
		if(givenTime <= 10)
		{
			timeCount.color = Color.red;	
		}
		
		if(givenTime <= 0)
		{
			LevelFail.text = "Level Failed :( \n\t \t Try Again";
			timeCount.text = "Timer:0";
			StartCoroutine(LevelReload());
		}
		
	}
	
	IEnumerator TimerStart()
	{
		yield return new WaitForSeconds(2f);
		CountDown();
		
	}
		
	
	IEnumerator LevelReload()
	{
		
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(Application.loadedLevel);
	}
	
}
