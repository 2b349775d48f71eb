/*
 * Reports driving faults and level completion for the player's car to the MainControl on
 * "GUI_Game". Start caches the wheels, MainControl and the crossroads centre trigger.
 * OnTriggerEnter matches the name of each trigger the car enters and either sends a numbered fault
 * through OnFoul or requests the next level. Collisions always count as a fault. isOver is set by
 * every fault and blocks level-up until GameReStart clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class CarTrigger : MonoBehaviour
{
    public Wheel wheelFR;
    public Wheel wheelFL;
    public Wheel wheelRR;
    public Wheel wheelRL;
    public TrafficLightsCN trafficlight;
    public MainControl mainControl;
    public ObjectTrigger crossCenterTrigger;
    public bool isOver = false;
    public string otherName;

    public void  Start ( ) {
         wheelFR = (Wheel)transform.FindChild("Cardisplay/car_out/wheelFR").GetComponent(typeof(Wheel));
         wheelFL = (Wheel)transform.FindChild("Cardisplay/car_out/wheelFL").GetComponent(typeof(Wheel));
         wheelRR = (Wheel)transform.FindChild("Cardisplay/car_out/wheelRR").GetComponent(typeof(Wheel));
         wheelRL = (Wheel)transform.FindChild("Cardisplay/car_out/wheelRL").GetComponent(typeof(Wheel));
         mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        // Falls back to a scene lookup only when no trigger was assigned in the Inspector.
        if (!crossCenterTrigger)
            crossCenterTrigger = (ObjectTrigger)GameObject.Find("Crossroads/Cross_center").GetComponent(typeof(ObjectTrigger)); 
    }

    public void OnTriggerEnter ( Collider other  ){
        otherName = other.transform.name;
        Debug.Log("otherName = "+otherName);
        switch(otherName)
        {
        	case "CenterLine1":
			    //乱变。
                if ( !crossCenterTrigger.isTrigging )
					OnFoul(107);
                break;
        	case "CenterLine2":
			    //乱变。
                if ( !crossCenterTrigger.isTrigging ){
					Debug.Log(" 在路上不能过中线！ ");
					OnFoul(107);
				}
                break;
            case "EndEare":
                // Reaching the end area after any fault in this run does not advance the level.
                if(!isOver) OnLevelUp();
                break;
			case "PedestrianCrossing_L":
				Debug.Log("此路段不能调转车头");
					OnFoul(106);//撞到
				break;
			case "PedestrianCrossing_R":
				// trafficlight is never set in Start, so it must be assigned in the Inspector
				// before this case runs.
				if( trafficlight.isRed ){
					Debug.Log( "红灯的时候进入斑马线！" );
					OnFoul(0);//红灯的时候进入人行道
				}
				break;
			case "Cross_Cube2":
				Debug.Log( "过中线视为逆行！" );//压线
				OnFoul(106);
				break;
			case "Cross_Cube3":
				Debug.Log("你不应该直行！");//直行
				OnFoul(106);
				break;
			case "Cross_Cube4":
				Debug.Log("你不应该左转！");//左转
				OnFoul(106);
				break;
			case "Cylinder_AlongTheStreet":
				OnFoul(2);//车压锥子
				break;
			case "Cube_AlongTheStreet":
				OnFoul( 2 );//车压立方体
				break;
			case "smallcity"://进小区
				OnFoul(102);
				break;
			// Names not listed here are ignored.
			default:
				break;
        }
		
    }
    public void OnTriggerExit ( Collider other  ){

    }

    public void OnTriggerStay ( Collider other  ){

    }

    /// <summary>
    /// Any solid collision reports fault 102, whatever was hit.
    /// </summary>
    public void OnCollisionEnter ( Collision collision  ){
        Debug.Log("撞车了！");
        OnFoul(102);
    }

    public void OnCollisionExit ( Collision collisionInfo  ){

    }

    public void OnCollisionStay ( Collision collisionInfo  ){

    }
    /// <summary>
    /// Marks the run as failed before passing the code on, so a later end-area trigger cannot level
    /// up.
    /// </summary>
    public void OnFoul( int index  ){
		isOver = true;
		mainControl.OnCrash( index);
    }

    public void OnLevelUp(){
        mainControl.OnLevelUP();
    }

    /// <summary>
    /// The only place isOver is cleared.
    /// </summary>
    public void GameReStart(){
        isOver = false;
    }
    public void Main() { }
}
