/*
 * Judges two course sections, logged as the first and second bridge, from the collider each
 * wheel's hitDown reports, and also checks the car's forward speed for reversing and stopping.
 * Start fills in the car, its four Wheel components and MarkCube, then every LateUpdate runs
 * judgment. Section 3 is watched through the left wheels and section 4 through the right wheels.
 * Touching a collider named UnilateralRith0x or UnilateralLeft0x fails that section, and the rear
 * wheel reaching Ende3 or Ende4 passes it if it has not failed and the car never stopped.
 * GameReStart restores the starting flags.
 */
using UnityEngine;

[System.Serializable]
public class UnilateralCenter : MonoBehaviour {
	public Transform playerCar;
	public bool CarBack=false;
	public bool CarStop=false;
	public bool CarStart=false;
	/// <summary>
	/// Ready3/Ready4 mark a passed section and ReadyStart3/ReadyStart4 a section that is still
	/// open; either state ends further checks of that section.
	/// </summary>
	public bool Ready3=false;
	public bool Ready4=false;
	public Wheel wheelFL;
	public Wheel wheelFR;
	public Wheel wheelRL;
	public Wheel wheelRR;
	public bool UnilateralLeft3=false;
	public bool UnilateralLeft4=false;
	public bool ReadyStart3=true;
	public bool ReadyStart4=true;
	public bool UnilateralRit3=false;
	public bool UnilateralRit4=false;
	
	public MarkCube markCube;
	public void  Start (){
		// These are forced true here whatever the inspector holds; a false one blocks the pass at
		// Ende3 or Ende4.
		UnilateralLeft3=true;
		UnilateralLeft4=true;
		UnilateralRit3=true;
		UnilateralRit4=true;
		if(!playerCar){
			playerCar = GameObject.Find("PlayerCar").transform;
		}
		if(!wheelFL){
			// Wheels left empty in the inspector are looked up by their child path under the car.
			wheelFL=(Wheel)playerCar.Find("Cardisplay/car_out/wheelFL").GetComponent(typeof(Wheel));
		}
		if(!wheelFR){
			wheelFR=(Wheel)playerCar.Find("Cardisplay/car_out/wheelFR").GetComponent(typeof(Wheel));
		}
		if(!wheelRL){
			wheelRL=(Wheel)playerCar.Find("Cardisplay/car_out/wheelRL").GetComponent(typeof(Wheel));
		}
		if(!wheelRR){
			wheelRR=(Wheel)playerCar.Find("Cardisplay/car_out/wheelRR").GetComponent(typeof(Wheel));
		}
		markCube = (MarkCube)GameObject.Find("CubeMark").GetComponent(typeof(MarkCube));
	}
	public void  Update (){
	}
	
	public void  LateUpdate (){
		judgment();
    }

    public virtual void judgment()
    {
        if(ReadyStart3 && !Ready3){
					// On a failure ReadyStart3 goes false, so from the next frame the whole
					// section 3 block is skipped and tooltip(103) stops repeating.
					if(wheelFL.hitDown.collider){//不靠谱
						if((wheelFL.hitDown.collider).name=="UnilateralRith03"){
							UnilateralRit3=false;
							ReadyStart3=false;
							Debug.Log("~~~~~~~~~~~``第一个桥通过失败");
							markCube.tooltip(103);
						}
						if((wheelFL.hitDown.collider).name=="UnilateralLeft03"){
							UnilateralLeft3=false;
							ReadyStart3=false;
							Debug.Log("~~~~~~~~~~~``第一个桥通过失败");
							markCube.tooltip(103);
						}
					}
					if(wheelRL.hitDown.collider){//不靠谱
						if((wheelRL.hitDown.collider).name=="UnilateralRith03"){
							UnilateralRit3=false;
							ReadyStart3=false;
							Debug.Log("~~~~~~~~~~~``第一个桥通过失败");
							markCube.tooltip(103);
						}
						if((wheelRL.hitDown.collider).name=="UnilateralLeft03"){
							UnilateralLeft3=false;
							ReadyStart3=false;
							Debug.Log("~~~~~~~~~~~``第一个桥通过失败");
							markCube.tooltip(103);
						}
						// Only the rear left wheel can pass section 3, so the car has to be fully
						// across, and a stop at any earlier point (CarStop) rules the pass out.
						if((wheelRL.hitDown.collider).name=="Ende3" && UnilateralLeft3 && UnilateralRit3 && !CarStop){
							Ready3=true;
							Debug.Log("~~~~~~~~~~~``第一个桥通过成功");
						}
					}
				}
				if(ReadyStart4 && !Ready4){
					if(wheelFR.hitDown.collider){//不靠谱
						if((wheelFR.hitDown.collider).name=="UnilateralRith04"){
							UnilateralRit4=false;
							ReadyStart4=false;
							Debug.Log("~~~~~~~~~~~``第二个桥通过失败");
							markCube.tooltip(103);
						}
						if((wheelFR.hitDown.collider).name=="UnilateralLeft04"){
							UnilateralLeft4=false;
							ReadyStart4=false;
							Debug.Log("~~~~~~~~~~~``第二个桥通过失败");
							markCube.tooltip(103);
						}
					}
					if(wheelRR.hitDown.collider){//不靠谱
						if((wheelRR.hitDown.collider).name=="UnilateralRith04"){
							UnilateralRit4=false;
							ReadyStart4=false;
							Debug.Log("~~~~~~~~~~~``第二个桥通过失败");
							markCube.tooltip(103);
						}
						if((wheelRR.hitDown.collider).name=="UnilateralLeft04"){
							UnilateralLeft4=false;
							ReadyStart4=false;
							Debug.Log("~~~~~~~~~~~``第二个桥通过失败");
							markCube.tooltip(103);
						}
						// The same rule holds for section 4, checked through the rear right wheel.
						if((wheelRR.hitDown.collider).name=="Ende4" && UnilateralLeft4 && UnilateralRit4  && !CarStop){
							Ready4=true;
							Debug.Log("~~~~~~~~~~~``第二个桥通过成功");
						}
					}
				}
				// These are the same speed checks as in Sroad.isLate. CarBack is not tested first,
				// so tooltip(105) is sent on every frame the forward speed is below -0.5.
				float velocity=0;
        velocity =Vector3.Dot(playerCar.rigidbody.velocity,playerCar.transform.forward);
				if(velocity<-0.5f){//这里可不小心，动了还是会误判，已修改-0.5
					CarBack=true;
					Debug.Log("汽车后退了");
					markCube.tooltip(105);
				}
				if(!CarStart){
					if(velocity>0.5f){
						CarStart=true;
					}
				}else{
						// The stop check only runs after the car has moved off, and latches on the
						// first stop.
						if(!CarStop && velocity<0.05f && velocity>-0.05f){//这里可不小心，动了还是会误判
							CarStop=true;
							Debug.Log("中途停车了");
							markCube.tooltip(101);
						}
				}
    }

	/// <summary>
	/// Puts every flag back to its Start value so the next attempt is judged afresh; the cached
	/// wheels and MarkCube are kept.
	/// </summary>
	public void  GameReStart (){
		CarBack=false;
		CarStop=false;
		CarStart=false;
		Ready3=false;
		Ready4=false;
		ReadyStart3=true;
		ReadyStart4=true;
		UnilateralLeft3=true;
		UnilateralLeft4=true;
		UnilateralRit3=true;
		UnilateralRit4=true;
	}
}
