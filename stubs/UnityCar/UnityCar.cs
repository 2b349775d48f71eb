// Stand-in for the two parts of the UnityCar vehicle asset the files use. No physics: the host sets
// what a wheel stands on (hitDown), and ScreentInput sets the gear.
using UnityEngine;

public class Wheel : MonoBehaviour
{
	[HideInInspector]
	public RaycastHit hitDown;
}

public class Drivetrain : MonoBehaviour
{
	// 0 reverse, 1 neutral, 2 and up the forward gears.
	public int gear = 1;
	public bool autoClutch = true;
}
