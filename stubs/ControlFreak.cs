// Stand-in for the Control Freak touch input plug-in: the button pressed down and the tap of the
// frame, which the host sets, and the touch controller with its zones, which are only shown or hidden.
using UnityEngine;

public class CFInput
{
	public static string button;
	public static bool mouseUp;

	public static bool GetButtonDown(string name)
	{
		return button == name;
	}

	public static bool GetMouseButtonUp(int mouseButton)
	{
		return mouseButton == 0 && mouseUp;
	}

	public static void ResetInputAxes()
	{
		button = null;
		mouseUp = false;
	}
}

public class TouchController : MonoBehaviour
{
	public TouchZone[] touchZones;
}

public class TouchZone
{
	public bool enabled = true;

	public void Enable()
	{
		enabled = true;
	}

	public void Disable()
	{
		enabled = false;
	}
}
