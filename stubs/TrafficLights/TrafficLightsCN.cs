// Stand-in for the traffic-light asset's Chinese light: no lamps are drawn; it changes between red
// and green as time passes (greenSeconds green, then redSeconds red).
using UnityEngine;

public class TrafficLightsCN : MonoBehaviour
{
	public float greenSeconds = 10f;
	public float redSeconds = 10f;
	public bool startRed = false;

	public bool isRed { get { return !isGreen; } }
	public bool isGreen
	{
		get
		{
			float t = Time.time % (greenSeconds + redSeconds);
			bool firstPhase = t < (startRed ? redSeconds : greenSeconds);
			return startRed ? !firstPhase : firstPhase;
		}
	}
}
