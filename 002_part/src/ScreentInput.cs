using UnityEngine;

/// <summary>
/// The driver's inputs, as the touch cockpit and the demo autopilots set them, for the car to read.
/// The target gear goes straight to the player car's Drivetrain (0 R, 1 N, 2-6 the forward gears).
/// Each change is logged, as the car would show it.
/// </summary>
public class ScreentInput : MonoBehaviour
{
	float throttleInput;
	float brakeInput;
	float steerInput;
	float clutchInput;
	float handbrakeInput;
	int targetGear = 1;

	public Drivetrain drivetrain;

	public void setThrottleInput(float value)	{ throttleInput = changed("throttle", throttleInput, value); }
	public void setbrakeInput(float value)		{ brakeInput = changed("brake", brakeInput, value); }
	public void setSteerInput(float value)		{ steerInput = changed("steer", steerInput, value); }
	public void setClutchInput(float value)		{ clutchInput = changed("clutch", clutchInput, value); }
	public void setHandbrakeInput(float value)	{ handbrakeInput = changed("handbrake", handbrakeInput, value); }

	public void setTargetGear(int gear)
	{
		targetGear = (int)changed("gear", targetGear, gear);
		if(!drivetrain)
		{
			GameObject car = GameObject.Find("PlayerCar");
			if(car)
				drivetrain = (Drivetrain)car.GetComponent(typeof(Drivetrain));
		}
		if(drivetrain && drivetrain.gear != gear)
		{
			drivetrain.gear = gear;
			Debug.Log("PlayerCar gear " + drivetrain.gear);
		}
	}

	float changed(string input, float old, float value)
	{
		if(old != value)
			Debug.Log("Input " + input + " " + value);
		return value;
	}

	public float getThrottleInput()		{ return throttleInput; }
	public float getSteerInput()		{ return steerInput; }
	public float getClutchInput()		{ return clutchInput; }
	public float getHandbrakeInput()	{ return handbrakeInput; }
	public int getTargetGear()			{ return targetGear; }
}
