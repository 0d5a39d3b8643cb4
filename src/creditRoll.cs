/*
 * Scrolls this object up one unit per frame until it stops at height 800, and loads Main_Menu on a
 * left click or, once stopped, on Escape.
 */
using UnityEngine;

public class creditRoll : MonoBehaviour
{

	public float speed = 2;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( Input.GetMouseButtonDown(0) )
			Application.LoadLevel ("Main_Menu");

		transform.position = new Vector3( 
			transform.position .x,
			transform.position.y + 1,
			transform.position .z
			);

		if( transform.position.y >= 800 )
		{
			if( Input.GetKeyDown( KeyCode.Escape) )
				Application.LoadLevel ("Main_Menu");
			// Pins y at 800, undoing this frame's step, so the roll rests there.
			transform.position = new Vector3( 
				transform.position .x,
				800,
				transform.position .z
				);
		}
	}
}
