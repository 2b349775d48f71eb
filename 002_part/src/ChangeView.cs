using UnityEngine;

/// <summary>
/// The view switcher on "changeView": 0 outside, 1 driver, 2 left mirror, 3 right mirror. A tap
/// switches between the outside and the driver's view; the pause menu asks for and sets the view.
/// The cameras and mirror frames are switched as DoubleTap switches them.
/// </summary>
public class ChangeView : MonoBehaviour
{
	public static int cameraPos = 0;

	public GameObject mainCamera;
	public GameObject cameraGroup;
	public GameObject incarCamera_driver;
	public GameObject incarCamera_driver0;
	public GameObject incarCamera_leftmirror;
	public GameObject incarCamera_rightmirror;
	public GameObject leftmirrorFrame;
	public GameObject rightmirrorFrame;
	public GameObject carBoard;

	void Start()
	{
		changeView(cameraPos);
	}

	public virtual void On_TouchUp(Gesture gesture)
	{
		changeView(cameraPos == 0 ? 1 : 0);
	}

	public void getCameraPos(GameObject caller)
	{
		caller.SendMessage("receiveCameraPos", cameraPos);
	}

	public void changeView(int n)
	{
		cameraPos	= n;
		mainCamera.camera.enabled	= n == 0;
		cameraGroup.SetActiveRecursively(false);
		if(n == 1)
		{
			incarCamera_driver.SetActiveRecursively(true);
			incarCamera_driver0.SetActiveRecursively(true);
		}
		else if(n == 2)
			incarCamera_leftmirror.SetActiveRecursively(true);
		else if(n == 3)
			incarCamera_rightmirror.SetActiveRecursively(true);
		cameraGroup.SetActive(true);
		leftmirrorFrame.SetActiveRecursively(n != 3);
		rightmirrorFrame.SetActiveRecursively(n != 2);
		// The dashboard belongs to the driver's view.
		carBoard.SetActiveRecursively(n == 1);
		Debug.Log("View " + n);
	}
}
