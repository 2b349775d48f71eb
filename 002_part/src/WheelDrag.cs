using UnityEngine;

/// <summary>
/// The steering wheel: a sideways drag turns it and sets the steer input (-1 full left, 1 full
/// right); let go, it turns back to the centre.
/// </summary>
public class WheelDrag : MonoBehaviour
{
	public static bool isDraged = false;

	public ScreentInput carInput;
	// Pixels of drag for a full turn.
	public float fullTurn = 100f;
	private float startX;
	private Quaternion startRotation;

	public virtual void Start()
	{
		if(!carInput)
			carInput = (ScreentInput)GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
		startRotation = transform.localRotation;
	}

	public virtual void On_TouchDown(Gesture gesture)
	{
		isDraged = true;
	}

	public virtual void On_DragStart(Gesture gesture)
	{
		isDraged = true;
		startX = gesture.position.x;
	}

	public virtual void On_Drag(Gesture gesture)
	{
		float steer = Mathf.Clamp((gesture.position.x - startX) / fullTurn, -1, 1);
		transform.localRotation = startRotation;
		transform.Rotate(0, 0, -steer * 90);
		carInput.setSteerInput(steer);
	}

	public virtual void On_TouchUp(Gesture gesture)
	{
		Restart();
	}

	public virtual void On_DragEnd(Gesture gesture)
	{
		Restart();
	}

	public virtual void Restart()
	{
		isDraged = false;
		transform.localRotation = startRotation;
		carInput.setSteerInput(0);
	}
}
