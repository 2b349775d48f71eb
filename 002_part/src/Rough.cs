/*
 * Checks the player car's forward speed on each late frame. It reports reversing with tooltip 105,
 * and once the car has started forward it reports any stop with tooltip 101.
 */
using System;
using UnityEngine;


[Serializable]
public class Rough : MonoBehaviour{

	public RoughRoof roughRoof;
	public Transform playerCar;//玩家车辆

	/// <summary>
	/// true means no reversing has been seen yet; isLate clears it and GameReStart restores it.
	/// </summary>
	public bool CarBack = true;
	public ScreentInput carInput;//左右倾斜摄像机
	public bool CarStop;
	public bool CarStart;
	public MarkCube markCube;
	
	void Start(){
		
		//这一步是为了防止程序报错从而崩溃
		if(!playerCar){
			Debug.Log("~~~~~~~~~~~~");
			playerCar = GameObject.Find("PlayerCar").transform;
		}
		carInput = GameObject.FindGameObjectWithTag("MAIN").GetComponent<ScreentInput>(); 
		markCube = GameObject.Find("CubeMark").GetComponent<MarkCube>();
	}
	
	void LateUpdate(){
		isLate();
	}
	
	public void isLate() {
						float nSpeed;
						nSpeed = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.forward);
						//确定倒退
						if(nSpeed < -0.5f){ 
							CarBack = false;
							Debug.Log("汽车后退了");
							markCube.tooltip(105);
						}
						
						if(CarStart != true){
							if(nSpeed > 0.5f)
								CarStart = true;
						}else{
							//前进时停车
							if(nSpeed > -0.05f && nSpeed < 0.05f){
								CarStop = true;
								Debug.Log("中途停车了");
								markCube.tooltip(101);
							}
						}
	}
	
	public void GameReStart(){
		CarBack = true;
		CarStop = false;
		CarStart = false;
	}
}
