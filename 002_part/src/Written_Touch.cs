/*
 * Passes touch-down, swipe and touch-up gestures to the static Code_WrittenScene_link handlers as
 * x and y positions, and declares an enum of animation names that nothing here reads.
 */
using UnityEngine;

[System.Serializable()]
public enum ANIMATIONS
{
    WHEELANIMATION,
    CLUTCHANIMATION,
    GEARANIMATION,
    GEARBACKANIMATION,
    BREAKANIMATION,
    THROTTLEANIMATION,
    HANDBREAKANIMATION,
    CLUTCHBACKGEAR,
    OPENCLUTCHANIMATION
}
[System.Serializable()]
public class Written_Touch : MonoBehaviour
{

	public Written_Touch()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void  Update()
	{
	}

	public virtual void On_TouchDown(Gesture gesture)
	{
		// Only the gesture's position goes on; other gesture data is dropped.
		Code_WrittenScene_link.On_TouchDown(gesture.position.x, gesture.position.y);
	}

	public virtual void On_Swipe(Gesture gesture)
	{
		// A swipe is reported as a touch move at its current position.
		Code_WrittenScene_link.On_TouchMove(gesture.position.x, gesture.position.y);
	}

	public virtual void On_TouchUp(Gesture gesture)
	{
		Code_WrittenScene_link.On_TouchUp(gesture.position.x, gesture.position.y);
	}

	public virtual void Main()
	{

	}
}
