using UnityEngine;

/// <summary>
/// The outside camera on MainCamera2: it follows the car (AUTO) until the user drags it (HANDLE).
/// </summary>
public class MyMainCamera : MonoBehaviour
{
	public CAMERAMODE cameraMode = CAMERAMODE.AUTO;

	public virtual void On_Drag(Gesture gesture)
	{
		cameraMode = CAMERAMODE.HANDLE;
	}
}
