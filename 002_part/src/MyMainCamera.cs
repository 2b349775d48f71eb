using UnityEngine;

/// <summary>
/// The outside camera on MainCamera2: it follows the car (AUTO) unless the user has taken it
/// (HANDLE); a judge gives it back to AUTO when the level is passed.
/// </summary>
public class MyMainCamera : MonoBehaviour
{
	public CAMERAMODE cameraMode = CAMERAMODE.AUTO;
}
