/*
 * Runs a ramp-stop check on the player car. LateUpdate bobs the pass arrow, reads the car's
 * forward speed, and after the car has moved forward it checks the first stop against the
 * poqi_target1 zone. A first correct stop starts the pole animation in Update and swaps the
 * arrows. Wrong or repeated stops call tooltip(1), and reversing calls tooltip(105). Start must
 * find the named scene objects before these loops run.
 */
using System;
using UnityEngine;

[Serializable]
public class Rampstart : MonoBehaviour{
	public bool CarTimeStop;
	public bool CarPosition;
	public Wheel wheelFL;
	public Wheel wheelFR;
	public Wheel wheelRL;
	public Wheel wheelRR;
	public bool CarBack;
	public float CarTime;
	public bool CarStart;//判断玩家是否启动汽车
	public int CarStopNum;//用来判断汽车停车次数
	public bool GameStart;//启动飞机场景启动汽车盘算是否启动
	public Transform playerCar;//玩家车辆
	public Transform passArrow;//通过箭头
	//用来控制通过箭头的箭头
	public float arrowPosition;
	public bool isUp;
	
	public MarkCube markCube;
	
	public bool nIsLangan;
	public float nMoveTime;
	public float nLanganMove;
	public Transform nLangan1;
	public Transform nLangan2;
	void Start() {
		if(!nLangan1)
			nLangan1 =  GameObject.Find("trafficlight_pole01").transform;
		if(!nLangan2)
			nLangan2 =  GameObject.Find("trafficlight_pole02").transform;
		
		markCube = GameObject.Find("CubeMark").GetComponent<MarkCube>();//引用
		if(!passArrow)
			passArrow = GameObject.Find("RamPassArrow").transform;
		//判断前后左右轮子
		if(!playerCar)
			playerCar = GameObject.Find("PlayerCar").transform;
		if(!wheelFL)
			wheelFL = playerCar.Find("Cardisplay/car_out/wheelFL").GetComponent<Wheel>();
		if(!wheelFR)
			wheelFR = playerCar.Find("Cardisplay/car_out/wheelFR").GetComponent<Wheel>();
		if(!wheelRL)
			wheelRL = playerCar.Find("Cardisplay/car_out/wheelRL").GetComponent<Wheel>();
		if(!wheelRR)
			wheelRR = playerCar.Find("Cardisplay/car_out/wheelRR").GetComponent<Wheel>();
		//计时开始
		CarTime = 0;
	}
	
	void Update() {
		if(nIsLangan == true){
			// rotation.z is the quaternion component, not an angle, so pole 1 turns at 30 degrees
			// per second until that component reaches zero.
			if(nLangan1.rotation.z < 0){
				nLangan1.Rotate(0,0,Time.deltaTime*30);
			}else if(nLanganMove < 1 && nLanganMove > -90){
				nMoveTime += Time.deltaTime;
				if(nMoveTime > 1.5f){
					nLangan2.Rotate(0,0,0-Time.deltaTime*30);
					nLanganMove -= Time.deltaTime*30;
				}
			}else{
				nMoveTime = 0;
				nIsLangan = false;
			}
		}
	}
	
	void LateUpdate(){
		//通过箭头移动
		if(passArrow.renderer.enabled){
			// Zero marks the base height as unset, so the first visible frame records it.
			if(arrowPosition == 0)
				arrowPosition = passArrow.position.y;
			// With base 5, the arrow steps 0.05 per frame, going down until below 4, then up until
			// above 6.
			if(passArrow.position.y < arrowPosition - 1)
				isUp = true;
			else if(passArrow.position.y > arrowPosition + 1) 
				isUp = false;
			if(isUp){
				Vector3 position = passArrow.position;
				position.y = passArrow.position.y + 0.05f;
				passArrow.position = position;
			}else{
				Vector3 position = passArrow.position;
				position.y = passArrow.position.y - 0.05f;
				passArrow.position = position;
			}
		}
		
		//将车速传出来
		float nSpeed;
		nSpeed = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.forward);
		//判断玩家是否得到执行，否则为false；
		if(GameStart){
			//判断玩家的车是否在开车
			float nCarOut;
			nCarOut = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.forward);
			// A forward speed within ±0.05 counts as stopped.
			if(nCarOut > -0.05f && nCarOut < 0.05f){
				//判断车辆是否是在车库，그뿐车辅轮的hit都进入了才选停
				if(wheelFL.hitDown.collider && wheelFR.hitDown.collider){
					if(wheelFL.hitDown.collider.name == "poqi_target1" && wheelFR.hitDown.collider.name == "poqi_target1" && wheelRR.hitDown.collider.name == "poqi_target1" && wheelRL.hitDown.collider.name == "poqi_target1"){
						
						CarStopNum++;
						CarPosition = true;						
						
						// Only the first correct stop raises the poles and swaps arrows. Later
						// stops only warn.
						if(CarStopNum > 1){
							Debug.Log("多次停车");
							markCube.tooltip(1);
						}else{
							nIsLangan = true;
							Debug.Log("~~~~~~~~~~~~~停车位置对了!~~");
							
							passArrow.renderer.enabled = false;
							GameObject.Find("PassArrow").transform.renderer.enabled = true;
						}
					}else{
						CarStopNum++;
						markCube.tooltip(1);
						if(CarStopNum > 1)
							Debug.Log("多次停车");
						else							
							Debug.Log("停车位置不对");
					}
				}
				GameStart = false;
			}
		}
		
		// This fires on every frame that the car reverses faster than 0.5.
		if(nSpeed < -0.5f){
			if(CarBack != true)
				CarBack = true;
			Debug.Log("汽车倒退了!~~");
			markCube.tooltip(105);
			
		}
		
		if(!GameStart){
			if(nSpeed > 0.5f){
				GameStart = true;
				Debug.Log("汽车启动!~");				
			}
		}
	}
	
	/// <summary>
	/// CarTime and the pole state are not reset here.
	/// </summary>
	public void GameReStart(){
		CarStopNum = 0;
		CarPosition = false;
		CarBack = false;
		GameStart = false;
	}
}
