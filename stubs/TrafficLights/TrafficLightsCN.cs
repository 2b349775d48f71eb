// Stand-in for the traffic-light asset's Chinese light: no lamps are drawn; from its start it is
// green for greenSeconds, then red for redSeconds, and round again; it logs each change.
using UnityEngine;

public class TrafficLightsCN : MonoBehaviour
{
	public float greenSeconds = 10f;
	public float redSeconds = 10f;
	float startTime;
	bool wasRed;

	public bool isRed { get { return !isGreen; } }
	public bool isGreen { get { return (Time.time - startTime) % (greenSeconds + redSeconds) < greenSeconds; } }

	void Start()
	{
		startTime = Time.time;
	}

	void Update()
	{
		if (isRed == wasRed) return;
		wasRed = isRed;
		Debug.Log(transform.parent.name + " " + (wasRed ? "red" : "green"));
	}
}
