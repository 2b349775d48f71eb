using UnityEngine;

/// <summary>
/// The car selection: the cars under this object are shown one at a time; the player drives the
/// car named PlayerCar.
/// </summary>
public class ChoiseCarCamera : MonoBehaviour
{
	public static int curCar = 0;

	public static Transform getPlayerCar()
	{
		return GameObject.Find("PlayerCar").transform;
	}

	void Start()
	{
		showCar(curCar);
	}

	public void showLostCar()
	{
		showCar(curCar - 1);
	}

	public void showNextCar()
	{
		showCar(curCar + 1);
	}

	void showCar(int index)
	{
		int count = transform.GetChildCount();
		curCar = (index % count + count) % count;
		for(int i = 0; i < count; i++)
			transform.GetChild(i).gameObject.SetActiveRecursively(i == curCar);
		Debug.Log("Car " + transform.GetChild(curCar).name);
	}
}
