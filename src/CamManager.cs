using UnityEngine;

/// <summary>
/// Follows the target from behind: dist back along its heading and camHeightDump above it (3 is
/// the high view, 0.8 the low one).
/// </summary>
public class CamManager : MonoBehaviour {

	public GameObject target;
	public float dist;
	public float camHeightDump = 3f;
	
	// Moves after the car has moved this frame
	void LateUpdate () 
	{
		if(!target)
		{
			return;
		}
		
		transform.position = target.transform.position + target.transform.forward * -dist + new Vector3(0, camHeightDump, 0);
	}
}
