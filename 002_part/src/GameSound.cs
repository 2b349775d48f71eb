using UnityEngine;

/// <summary>
/// The level's sound switch, on the object of its menu (iGUICode_ReverseParkingDemo): setCanPlay
/// takes the saved sound setting when the level starts, setCanPlaySound turns the sound off while a
/// window is open and back to the setting after. No sound is played here.
/// </summary>
public class GameSound : MonoBehaviour
{
	public bool canPlay;

	public void setCanPlay(bool value)
	{
		canPlay = value;
	}

	public void setCanPlaySound(bool value)
	{
		canPlay = value;
	}
}
