using UnityEngine;

/// <summary>
/// Drives the player car: gas from the Vertical axis, the brake pedal, and steering from the wheel
/// or the Left and Right buttons. Without control it takes no input and rolls to a stop.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

	public bool canControl = true;
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	
	public float Speed;
	public float acceleration = 10;
	public float brakeForce = 20;
	public float drag = 2;
	public float maxSpeed = 20;
	// Degrees a second at full steer
	public float turnSpeed = 60;
	
	NGUIController left;
	NGUIController right;
	NGUIController brake;
	
	// Use this for initialization
	void Start () 
	{
		left = GameObject.FindGameObjectWithTag("Left").GetComponent<NGUIController>();
		right = GameObject.FindGameObjectWithTag("Right").GetComponent<NGUIController>();
		brake = GameObject.FindGameObjectWithTag("BrakePedal").GetComponent<NGUIController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		float gas = 0;
		float pedal = 0;
		float steer = 0;
		
		if(canControl)
		{
			gas = CFInput.GetAxis("Vertical");
			pedal = brake.input;
			
			if(steeringWheelControl)
			{
				steer = CFInput.GetAxis("Horizontal");
			}
			else
			{
				steer = right.input - left.input;
			}
		}
		
		Speed = Mathf.Clamp(Speed + (gas * acceleration - pedal * brakeForce - drag) * Time.deltaTime, 0, maxSpeed);
		
		// Turns only while moving
		if(Speed > 0)
		{
			transform.Rotate(0, steer * turnSpeed * Time.deltaTime, 0);
		}
		
		transform.position = transform.position + transform.forward * (Speed * Time.deltaTime);
	}
}
