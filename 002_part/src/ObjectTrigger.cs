/*
 * Acts as a hidden trigger zone that flags when the PlayerCar root enters, and tracks whether it
 * is still inside.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectTrigger : MonoBehaviour {
	public bool isTriged;	//碰撞
	public bool isTrigging;	//碰撞中
	
	void Awake(){
	}
	
	void Start(){
		isTriged = false;
		gameObject.collider.isTrigger = true;	//是碰撞
		gameObject.renderer.enabled = false; //设置不显示
	}
	
	//碰撞监测
	void OnTriggerEnter (Collider other) {
		if(other.transform.root.name == "PlayerCar"){
			// isTriged stays true after exit, while isTrigging follows the car in and out.
			isTriged = true;
			isTrigging = true;
		}
	}
	
	void OnTriggerExit (Collider other){
		if(other.transform.root.name == "PlayerCar"){
			isTrigging = false;
		}
	}
	
	void OnTriggerStay (Collider other) {
	
	}
}
