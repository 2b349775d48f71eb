// Stand-in for the AI-car asset on the car to overtake (its AISensors and the driver that takes the
// setCanAutoRun and SpeedDownAndGoBack messages, in one): no driving; it logs what it is told.
using UnityEngine;

public class AISensors : MonoBehaviour
{
	public void setCanAutoRun(bool value)
	{
		Debug.Log("AI car: auto run " + value);
	}

	public void SpeedDownAndGoBack()
	{
		Debug.Log("AI car: speed down and go back");
	}
}
