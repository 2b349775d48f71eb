/*
 * Each LateUpdate, watches the player car's speed along its facing and reports reversing, and a
 * stop after it has moved off, through MarkCube tooltips. GameReStart clears the flags for a new
 * attempt.
 */
using UnityEngine;

[System.Serializable]
public class Sroad : MonoBehaviour {
	public Quarter quarter;
	public MarkCube markCube;
	public bool carCollision=false;
	public bool CarStop=false;
	public bool CarStart=false;

	public bool CarBack=false;
	public Transform playerCar;
	
	public void  Start (){
		if(!playerCar){
			playerCar = GameObject.Find("PlayerCar").transform;
		}
		markCube = (MarkCube)GameObject.Find("CubeMark").GetComponent(typeof(MarkCube));
		quarter=(Quarter)GameObject.Find("huatai0").GetComponent(typeof(Quarter));
	}
	
	public void  LateUpdate (){
		isLate();
    }

    public virtual void isLate()
    {   float velocity=0;
        // This gives signed forward speed: a velocity of (0,0,-2) with forward (0,0,1) gives -2,
        // which counts as reversing.
        velocity =Vector3.Dot(playerCar.rigidbody.velocity,playerCar.transform.forward);
				if(velocity<-0.5f){//这里可不小心，动了还是会误判，已修改-0.5
					CarBack=true;
					Debug.Log("汽车后退了");
					markCube.tooltip(105);
				}
				// A stop is only looked for once the car has passed 0.5 forward, so standing still
				// before moving off is not reported.
				if(!CarStart){
					if(velocity>0.5f){
						CarStart=true;
					}
				}else{
					// CarStop latches, so tooltip(101) is sent only on the first stop until
					// GameReStart.
					if(!CarStop){
						if(velocity<0.05f && velocity>-0.05f){//这里可不小心，动了还是会误判
							CarStop=true;
							Debug.Log("中途停车了");
							markCube.tooltip(101);
						}
					}
				}
    }

    public void  GameReStart (){
		CarStop=false;
		CarStart=false;
		CarBack=false;
    }
}
