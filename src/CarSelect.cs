/*
 * Shows the car whose index is saved under the "Cars" preference and lets the arrow keys cycle
 * through the prefabs, wrapping at both ends. Each step destroys the object tagged PlayerDisplay,
 * spawns the next prefab and saves its index, so CarSelected later spawns the same car.
 */
using UnityEngine;

public class CarSelect : MonoBehaviour {
	
	public GameObject[] cars;
	int carNum;
	
	// Use this for initialization
	void Start () 
	{
		
		carNum = PlayerPrefs.GetInt("Cars");
		
		Instantiate(cars[carNum],this.transform.position, this.transform.rotation);
		
		PlayerPrefs.SetInt("Cars", carNum);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		if(CFInput.GetKeyDown(KeyCode.LeftArrow))
		{
			Destroy(GameObject.FindGameObjectWithTag("PlayerDisplay"));
			
			if(carNum == 0)
			{
				// Wrap-around: with three cars, pressing left at index 0 selects index 2.
				carNum = cars.Length-1;	
			}
			else
			{
				carNum = carNum-1;	
			}
			
			Instantiate(cars[carNum]);
			PlayerPrefs.SetInt("Cars", carNum);
			
		}
		
		
		
		
		
		if(CFInput.GetKeyDown(KeyCode.RightArrow))
		{
			Destroy(GameObject.FindGameObjectWithTag("PlayerDisplay"));
			
			if(carNum == cars.Length-1)
			{
			carNum = 0;	
			}
			else
			{
				carNum = carNum +1;
			}
			
			Instantiate(cars[carNum]);
			PlayerPrefs.SetInt("Cars", carNum);
		}
		
	}
}
