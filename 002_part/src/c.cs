/*
 * Puts the player car back at its starting pose once a restart is requested and the car has
 * stopped. Start records the spawn pose. RestartGame only sets nCarStop, and LateUpdate then
 * brakes each frame until the car is nearly still before calling NewGame. NewGame restores the
 * pose, restarts the controls and notifies the GUI and the optional otherTran.
 */
using System;
using UnityEngine;

[Serializable]
public class c : MonoBehaviour
{
	public float nCarPositionX;

	public float nCarPositionY;

	public float nCarPositionZ;

	public float nCarRotionX;

	public float nCarRotionY;

	public float nCarRotionZ;

	public ScreentInput screenInput;

	public bool nCarStop;

	public Transform nPlayerCar;

	public Transform nControl;

	public Transform otherTran;

	public c()
	{
	}

	/// <summary>
	/// Runs before any restart, so the saved values are the spawn pose.
	/// </summary>
	public virtual void Start()
	{
		nControl = GameObject.Find("ControlCamera").transform;
		screenInput = (ScreentInput)GameObject.Find("Main").GetComponent(typeof(ScreentInput));
		nPlayerCar = GameObject.Find("PlayerCar").transform;
		nCarPositionX = nPlayerCar.position.x;
		nCarPositionY = nPlayerCar.position.y;
		nCarPositionZ = nPlayerCar.position.z;
		nCarRotionX = nPlayerCar.eulerAngles.x;
		nCarRotionY = nPlayerCar.eulerAngles.y;
		nCarRotionZ = nPlayerCar.eulerAngles.z;
	}

	public virtual void LateUpdate()
	{
		if (nCarStop)
		{
			screenInput.setHandbrakeInput(2f);
			float speed = Vector3.Dot(nPlayerCar.rigidbody.velocity, nPlayerCar.forward);
			// A forward speed of 0.03 passes and the reset happens; 0.1 or -0.1 returns, so the
			// handbrake is held again next frame.
			if (speed >= 0.05f || speed <= -0.05f)
			{
				return;
			}
			NewGame();
			// Clearing the flag after the reset makes NewGame run once per request.
			nCarStop = false;
		}
	}

	public virtual void RestartGame()
	{
		nCarStop = true;
	}

	public virtual void NewGame()
	{
		NewControl(nControl);

		Vector3 position = nPlayerCar.position;
		position.x = nCarPositionX;
		nPlayerCar.position = position;

		position = nPlayerCar.position;
		position.y = nCarPositionY;
		nPlayerCar.position = position;

		position = nPlayerCar.position;
		position.z = nCarPositionZ;
		nPlayerCar.position = position;
		// Zeroing velocity keeps the car from carrying its old momentum into the new run.
		nPlayerCar.rigidbody.velocity = Vector3.zero;

		Vector3 eulerAngles = nPlayerCar.eulerAngles;
		eulerAngles.x = nCarRotionX;
		nPlayerCar.eulerAngles = eulerAngles;

		eulerAngles = nPlayerCar.eulerAngles;
		eulerAngles.y = nCarRotionY;
		nPlayerCar.eulerAngles = eulerAngles;

		eulerAngles = nPlayerCar.eulerAngles;
		eulerAngles.z = nCarRotionZ;
		nPlayerCar.eulerAngles = eulerAngles;

		// Only the scenes with route guidance have a CubeMark.
		if (GameObject.Find("CubeMark"))
			((MarkCube)GameObject.Find("CubeMark").GetComponentInChildren(typeof(MarkCube))).dataInitialization();
		// The referee takes the new run's result from here on.
		GameObject.Find("GUI_Game").SendMessage("GameReStart");
		if (otherTran)
		{
			otherTran.SendMessage("GameReStart");
		}
	}

	public virtual void NewControl(Transform nNewControl)
	{
		for (int i = 0; i < nNewControl.GetChildCount(); i++)
		{
			Transform child = nNewControl.GetChild(i).transform;
			// A child named Gear is restarted whole, other parents are walked recursively, and
			// leaves are restarted only while active.
			if (child.GetChildCount() > 0)
			{
				if (child.name == "Gear")
				{
					child.SendMessage("Restart");
				}
				else
				{
					NewControl(child);
				}
			}
			else if (child.active)
			{
				child.SendMessage("Restart");
			}
		}
	}
}
