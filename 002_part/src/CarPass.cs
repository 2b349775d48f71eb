/*
 * Registers up to eight assigned pass objects with the ParkingCube on CubeMark by pushing their
 * names into carPass. It then pushes the world height of each listed object's PassArrow child into
 * nArrowH, in carPass order.
 */
using UnityEngine;
[System.Serializable]
public class CarPass : MonoBehaviour
{
	public Transform carPass01;
	public Transform carPass02;
	public Transform carPass03;
	public Transform carPass04;
	public Transform carPass05;
	public Transform carPass06;
	public Transform carPass07;
	public Transform carPass08;
	public ParkingCube parkingCube;

	public virtual void Start ()
	{
		parkingCube = (ParkingCube)GameObject.Find ("CubeMark").GetComponent (typeof(ParkingCube));
		// The nesting stops at the first unset slot. For example, if carPass03 is empty, carPass04
		// to carPass08 are skipped even when they are assigned.
		if (carPass01) {
			parkingCube.carPass.Push (carPass01.transform.name);
			if (carPass02) {
				parkingCube.carPass.Push (carPass02.transform.name);
				if (carPass03) {
					parkingCube.carPass.Push (carPass03.transform.name);
					if (carPass04) {
						parkingCube.carPass.Push (carPass04.transform.name);
						if (carPass05) {
							parkingCube.carPass.Push (carPass05.transform.name);
							if (carPass06) {
								parkingCube.carPass.Push (carPass06.transform.name);
								if (carPass07) {
									parkingCube.carPass.Push (carPass07.transform.name);
									if (carPass08) {
										parkingCube.carPass.Push (carPass08.transform.name);
									}
								}
							}
								 
						}
					}
				}
			}
		}
		for (int i = 0; i < parkingCube.carPass.Count; i++) {
			// Each entry is cast to string and found again by name.
			parkingCube.nArrowH.Push (GameObject.Find ((string)parkingCube.carPass [i]).transform.FindChild ("PassArrow").position.y);
		}
	}

	public virtual void Main ()
	{
	}

}
