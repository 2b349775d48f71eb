/*
 * Sets a public flag once any object whose root is named PlayerCar physically collides with this
 * one.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectCollision : MonoBehaviour{
	
	public bool isCollistioned;
	
	void Start(){
		isCollistioned = false;
	}
	
	void Update(){
	
	}
	//碰撞监测
	void OnCollisionEnter(Collision collision){
		Debug.Log("collision.transform.root.name = " + collision.transform.root.name);
		if(collision.transform.root.name == "PlayerCar")
			isCollistioned = true;
	}
}
