using UnityEngine;

/// <summary>
/// What the demo scene shows: a road demo, or the parking exercise whose tips it plays (ParkingType).
/// </summary>
public class ParkingDemoObject : MonoBehaviour
{
	private static ParkingDemoObject instance;
	public bool _RoadDemo = false;
	public int _ParkingDemoType = 0;

	void Awake()
	{
		instance = this;
	}

	public static ParkingDemoObject getInstance()
	{
		return instance;
	}
}
