// Stand-in for the touch-input asset's CFInput: with no touch control on screen it answers from
// the engine's Input, as the asset does.
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown(KeyCode key)
	{
		return Input.GetKeyDown(key);
	}

	public static float GetAxis(string axisName)
	{
		return Input.GetAxis(axisName);
	}
}
