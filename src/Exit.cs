/*
 * Runs the parking level for the player's car. Start reads the control scheme and finds the scene
 * objects by tag. Two trigger zones colour the parking spot, and hitting a cone takes two seconds
 * off the Counter's time. Hitting a Destroy object, or stopping with both zones entered, ends the
 * level. After a stop, Next freezes the timer and enables stars by the time left, then ExitMe
 * marks the level complete and loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class Exit : MonoBehaviour {

	public Counter counter;
	CamManager camView;
	
	public int CarOptions;
	
	GameObject left;
	GameObject right;
	GameObject brakePedal;
	public bool SetController;
	
	
	public Vector3 breakDefPosition;
	public Vector3 leftPosition;
	
	public bool triggered1 = false;
	public bool triggered2 = false;
	
	public float speed;
	
	GameObject block;
	CarControllerV2 car;
	
	// Use this for initialization
	void Start () 
	{
		// 1 is steering wheel (the default, as in Settings) and 2 is buttons; any other value leaves
		// the car's settings alone.
		CarOptions = PlayerPrefs.GetInt("Control",1 );
		
		
		left = GameObject.FindGameObjectWithTag("Left");
		
		right = GameObject.FindGameObjectWithTag("Right");
		
		brakePedal = GameObject.FindGameObjectWithTag("BrakePedal");
		
		GameObject timer = GameObject.FindGameObjectWithTag("Timer");
		
		counter = timer.GetComponent<Counter>();
		
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		camView = mainCamera.GetComponent<CamManager>();
		
		block = GameObject.FindGameObjectWithTag("ParkSpot");
		
		car = GetComponent<CarControllerV2>();
		
		speed = car.Speed;
		
		
		breakDefPosition = brakePedal.transform.position;
		leftPosition = new Vector3 (.1f,.13f,0);
		
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "CarStopPt1")
		{
			triggered1 = true;
		}
		
		if(other.gameObject.tag == "CarStopPt2")
		{
			triggered2 = true;
		}
		
		
		
		
	}
	
	public void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Cone")
		{
			counter.givenTime = counter.givenTime - 2;
			// The cone object shows its own hit marker once flagged.
			other.gameObject.GetComponent<cone>().set = true;
		}
		
		if(other.gameObject.tag == "Destroy")
		{
			car.canControl = false;
			// Clearing yes freezes the countdown, so the crash message stays up until the reload
			// three seconds later.
			counter.givenTime = counter.givenTime;
			counter.yes = false;
			counter.LevelFail.text = " Car Crashed !!! ";
			StartCoroutine(CrashedExitMe());
			
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "CarStopPt1")
		{
			triggered1 = false;
		}
		
		if(other.gameObject.tag == "CarStopPt2")
		{
			triggered2 = false;
		}
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
		
		
		// The scheme is applied on every frame. Scheme 2 shows the left and right buttons, while
		// scheme 1 hides them and turns on steering-wheel input.
		switch(CarOptions)
			{
		case 1:
				{
				if(left)
				{
					left.SetActive(false);
				}
				if(right)
				{
					right.SetActive(false);
				}
				brakePedal.transform.position = breakDefPosition;
				
				
				car.useAccelerometerForSteer = false;
				car.steeringWheelControl = true;
				
				
				}
			break;
		case 2:
				{
				
				if(left)
				{
					left.SetActive(true);
				}
				if(right)
				{	
					right.SetActive(true);
				}
				
				brakePedal.transform.position = breakDefPosition;
				
				car.useAccelerometerForSteer = false;
				car.steeringWheelControl = false;
				
				}
			break;
				
				
		default:
				break;
				
			}
		
		
		
		
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("LevelScene");
		}
		
		
		
		// These blocks run in order, so green from the both-zones case overrides white. That
		// case's loss of control also holds for the rest of the frame, even though the first block
		// restored it.
		if(triggered1 || triggered2)
		{
			car.canControl = true;
			block.renderer.material.color = Color.white;
		}
		
		speed = car.Speed;
		if(triggered1 && triggered2)
		{
			block.renderer.material.color = Color.green;
			
			// The car counts as parked at a speed of 0.5 or less, and the camera height is then
			// changed.
			if(speed <= .5)
			{
				
				car.canControl = false;
				
				camView.camHeightDump = 3f;
				// The level is cleared only if at least one second is left.
				if(counter.givenTime >= 1f)
				{
					StartCoroutine(Next());
					
				}
				
				
			}
		}
		
		
		if(!triggered1 && !triggered2)
		{
			car.canControl = true;
			block.renderer.material.color = Color.yellow;
		}
		
	
	}
	
	IEnumerator Next()
	{
		
		yield return new WaitForSeconds(2f);
		counter.yes = false;
		counter.LevelFail.text = "Level Cleared";
		
		// Stars by time left: 20 or more gives three; with 12.4 left, s1 and s2 show; exactly 10
		// gives two stars, because the second branch is tested first; under 5 gives none.
		if(counter.givenTime >= 20f)
				
		{
			counter.s1.enabled = true;
			counter.s2.enabled = true;
			counter.s3.enabled = true;
			StartCoroutine(ExitMe());
		}
		else if(counter.givenTime >= 10f && counter.givenTime < 20f)
		{
			
			counter.s1.enabled = true;
			counter.s2.enabled = true;
			
			StartCoroutine(ExitMe());
			
		}
		else if(counter.givenTime >= 5f && counter.givenTime <= 10f)
		{
			
			counter.s1.enabled = true;
			
			StartCoroutine(ExitMe());
		}
		else
			{
			StartCoroutine(ExitMe());
			}
	}
	
	
	IEnumerator ExitMe()
	{
		yield return new WaitForSeconds(5f);
		
		// The level is marked complete before leaving, so the level screen records it even when
		// this was the last level.
		MadLevelManager.MadLevelProfile.SetCompleted(Application.loadedLevelName, true);
		
		if(MadLevelManager.MadLevel.HasNext(MadLevelManager.MadLevel.Type.Level))
		{
			Application.LoadLevel("LevelScene");
		}
		else
		{
			Application.LoadLevel("Main_Menu");	
		}
		
	}
	
	IEnumerator CrashedExitMe()
	{
		
		yield return new WaitForSeconds(3f);
		Application.LoadLevel (Application.loadedLevel);
	}
	
}
