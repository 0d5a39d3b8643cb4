/*
 * Spawns the car prefab at the index CarSelect saved, at this object's pose.
 */
using UnityEngine;

public class CarSelected : MonoBehaviour {

	public GameObject[] cars;
	int carNum;
	
	// Use this for initialization
	void Start () 
	{
		
		carNum = PlayerPrefs.GetInt("Cars");
		
		Instantiate(cars[carNum],this.transform.position, this.transform.rotation);
		
		
		
	}
	
	
}
