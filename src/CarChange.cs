/*
 * Sizes the camera to the player's car and draws two on-screen buttons. Start finds the tagged
 * player and measures its largest renderer to get the camera distance. On every GUI pass, the
 * player's control is switched on and CamManager is pointed at the player at that distance. One
 * button toggles the camera height damping; the other reloads the current level.
 */
using UnityEngine;

public class CarChange : MonoBehaviour
{

	private GameObject player;
	/// <summary>
	/// Counts presses of the camera button; its parity picks the height damping.
	/// </summary>
	private float click;
	private CamManager cam;

	private GameObject left;
	private GameObject right;

	// Camera distance to car
	public float cameraDistance = 15;
	public Vector3 cameraOffset = new Vector3(0, 1, 0);

	private GameObject activeObject;
	/// <summary>
	/// Distance handed to CamManager on each GUI pass; it is cameraDistance unless the player has
	/// renderers.
	/// </summary>
	private float size;

	private bool selectScreen = true;
	public GUISkin camSkin;
	public GUISkin resetSkin;
	private void Start ()
	{
		left = GameObject.FindGameObjectWithTag ("Left");
		right = GameObject.FindGameObjectWithTag ("Right");
		cam = GetComponent<CamManager> ();

		player = GameObject.FindGameObjectWithTag ("Player");
		SetActiveObject (player);
	}

	// Follow the car with the camera and show the camera and reset buttons
	private void OnGUI ()
	{
		GUIStyle centeredStyle = GUI.skin.GetStyle ("Button");
		centeredStyle.alignment = TextAnchor.MiddleCenter;

		player.GetComponent<CarControllerV2> ().canControl = true;
		GetComponent<CamManager> ().enabled = true;
		GetComponent<CamManager> ().target = player;
		GetComponent<CamManager> ().dist = size;
		GUI.skin = camSkin;
		if (GUI.Button (new Rect (Screen.width - 240, 250, 150, 150), string.Empty)) {
			click++;
			// The first press makes click 1 (odd), giving 0.8; the second makes it 2, giving 3.
			if (click % 2 == 0) {
				GetComponent<CamManager> ().enabled = true;
				cam.camHeightDump = 3f;
			} else {
				GetComponent<CamManager> ().enabled = true;
				cam.camHeightDump = 0.8f;
			}
		}
		GUI.skin = resetSkin;
		if (GUI.Button (new Rect (Screen.width - 240, 50, 150, 150), string.Empty)) {
			// Reloading the loaded level resets the whole scene, car included.
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	// Set the camera distance based on the size of the car itself
	private void SetActiveObject (GameObject go)
	{
		size = cameraDistance;
		Renderer[] renderers = player.GetComponentsInChildren<Renderer>();
		if (renderers.Length > 0) {
			// Sorts by bounds diagonal, largest first, so index 0 holds the biggest; for
			// magnitudes 2 and 5, size becomes 5.
			System.Array.Sort (renderers, (r1, r2) => r2.bounds.size.magnitude.CompareTo (r1.bounds.size.magnitude));
			size = renderers [0].bounds.size.magnitude;
		}

}
}
