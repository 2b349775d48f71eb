/*
 * Shared enums for car direction, driver mode, camera mode, control state and a lost/next choice.
 */
using UnityEngine;

public enum CarDirection 
{
	FORWARD,
	BACK
}
public enum CarMode
{
	autoDriver,  //auto intel 
	fixedDriver
}

public enum CAMERAMODE
{
	AUTO,
	HANDLE,
	SHOWVIEW,
	OVERSHOW,
	DEFAULT

}

public enum GameControlState
{
	Manual,
	Auto,
	ALLControl
}

public enum   CHOISE
{
	LOST=0,
		NEXT
};
