/*
 * At startup, finds the object named PlayerCar and, if isAddCarTigger is set, adds a CarTrigger to
 * it whose trafficlight is picked from one of two fixed scene paths by state.
 */
using UnityEngine;
[System.Serializable]
public class AddCarTigger : MonoBehaviour {
	public GameObject playerCar;
	public SHIZILUSTATE state=SHIZILUSTATE.ZHIXING;
	public bool isAddCarTigger=true;
	public void  Start (){
		playerCar=GameObject.Find("PlayerCar");
		if(isAddCarTigger){
			CarTrigger caT=(CarTrigger)playerCar.AddComponent(typeof(CarTrigger));
			// Any state other than ZUOZHUAN or ZHIXING leaves the new CarTrigger's trafficlight
			// unset.
			switch(state){
			case SHIZILUSTATE.ZUOZHUAN:
				caT.trafficlight=(TrafficLightsCN)GameObject.Find("TrafficLightController/CN_TrafficLight_02_0_1/lightbox").GetComponent(typeof(TrafficLightsCN));
				break;
			case SHIZILUSTATE.ZHIXING:
				caT.trafficlight=(TrafficLightsCN)GameObject.Find("TrafficLightController/CN_TrafficLight_0_2/lightbox").GetComponent(typeof(TrafficLightsCN));
				break;
			default:
				break;
			}
		}
	}
	
	public void  Update (){
		
	}
}
