/*
 * Trigger zone that finds the target and player cars by scene object name in Start when they are
 * unset, then checks the root of each entering collider against them.
 */
using UnityEngine;
using System;

[System.Serializable]
public class OverTake_Erea : MonoBehaviour {
	public Transform targetCar;  
	public Transform playerCar;  

	public virtual void Start  ()
		{
		if(targetCar == null)
			{
				targetCar = GameObject.Find("TargetCar").transform;
			}
		if(playerCar == null)
			{
				playerCar = GameObject.Find("PlayerCar").transform;
			}
		}

	public virtual void OnTriggerEnter  ( Collider  other   )
		{
		// Comparing root names lets colliders on a car's child parts match too.
		if((other.transform.root.name == targetCar.name))
			{
				return;
			}
		if((other.transform.root.name == playerCar.name))
			{
			}

		}
}
