/*
 * Finds the CubeMark scorer at start and shows tooltip 104 whenever something rooted at PlayerCar
 * enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class RoughRoof : MonoBehaviour{
	
	public MarkCube markCube;
	void Start(){
		markCube = GameObject.Find("CubeMark").GetComponent<MarkCube>();//引用
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.transform.root.name == "PlayerCar"){
			Debug.Log("~~~~~~~~~~~~~~~撞顶");
			markCube.tooltip(104);
		}
	}
}
