/*
 * Holds the player car when it enters this trigger, turns the first pole until its rotation's z
 * reaches zero, waits 1.5 seconds, turns the second pole about 90 degrees back, then releases the
 * car in third gear. OnTriggerEnter starts this, Update runs it each frame, and EndDemo restores
 * both poles.
 */
using UnityEngine;
using iGUI;

[System.Serializable]
public class Demo : MonoBehaviour
{    
    public bool nIsLangan;
    /**
    是否通过红绿灯
    **/
    public float nMoveTime;
    public float nLanganMove;
    public Transform nLangan1;
    public Transform nLangan2;
    
    public bool nIsY;
    
    public float Angle1;
    public float Angle2;
    Quaternion nLanganRotation1;
    Quaternion nLanganRotation2;
    
    public ScreentInput nCar;
    
    public virtual void Start() {
        nCar = GameObject.Find("Main").GetComponent(typeof(ScreentInput)) as ScreentInput;        
        nLangan1 = GameObject.Find("trafficlight_pole01").transform;
        nLangan2 = GameObject.Find("trafficlight_pole02").transform;        
        // Stores the quaternion z component, not a degree angle, and the whole rotations that
        // EndDemo puts back.
        Angle1 = nLangan1.rotation.z;
        Angle2 = nLangan2.rotation.z;
        nLanganRotation1 = nLangan1.rotation;
        nLanganRotation2 = nLangan2.rotation;
    }
    
    public virtual void Update() {
        // The hold is applied only while the handbrake reads 0, so it is set once; nIsY stays true
        // until the last stage clears it.
        if(nIsY && nCar.getHandbrakeInput() == 0) {
            nCar.setHandbrakeInput(1);
            nCar.setClutchInput(1);  
        }
        if(nIsLangan) {   
            // Turns the first pole at 30 degrees per second until its quaternion z stops being
            // negative.
            if(!(nLangan1.rotation.z >= 0)) {
                nLangan1.Rotate(0,0,Time.deltaTime * 30);
            }
            else if(!(nLanganMove >= 1) && !(nLanganMove <= -90)) {
                nMoveTime += Time.deltaTime;         
                // nMoveTime grows only in this stage, so it gives the 1.5 second wait after the
                // first pole stops.
                if(!(nMoveTime <= 1.5f)) 
                {
                    nLangan2.Rotate(0,0,0-Time.deltaTime * 30);
                    // Counts the second pole's turn in degrees: from 0 at 30 per second, it passes
                    // -90 after about 3 seconds and moves to the final stage.
                    nLanganMove -= Time.deltaTime * 30;
                }
            }
            else {
                nMoveTime = 0;
                nIsLangan = false;
                nCar.setHandbrakeInput(0);
                nCar.setClutchInput(0);
                nCar.setTargetGear(3);
                nIsY = false;
            }
            
        }        
       
    }
    public virtual void OnTriggerEnter (Collider other) {
        if (other.transform.root.name == "PlayerCar") {
            Debug.Log("~~~~~"+nCar.getHandbrakeInput());
            nIsLangan = true;
            nIsY = true;
            
            
        }
    }
    public virtual void EndDemo () {
        Debug.Log("~~~~~~~~~~~~~~1");
        // The reset runs only if the first pole's z differs from the value stored in Start.
        if (nLangan1.rotation.z != Angle1) {
        nLangan1.rotation = nLanganRotation1;
        nLangan2.rotation = nLanganRotation2;
         
        nIsY = false;
        nIsLangan = false;   
              
        nLanganMove = 0;
        nMoveTime = 0;
        Debug.Log("~~~~~~~~~~~~~"+Angle1);
        }       
    }
    
    public virtual void Main(){}
}
