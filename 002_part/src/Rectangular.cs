/*
 * Watches the player car's signed forward speed on each LateUpdate and sends MarkCube tooltips for
 * reversing and for stopping after having started, keeping flags of what happened until
 * GameReStart clears them.
 */
using UnityEngine;

[System.Serializable]
public class Rectangular : MonoBehaviour {
	public Quarter quarter;
	public bool CarStop = false;
	public bool CarStart = false;
	public bool CarBack = false;
	public Transform playerCar;
	public MarkCube markCube;
	// Use this for initialization
	public void  Start (){
		if( !playerCar )
			playerCar = GameObject.Find("PlayerCar").transform;
		markCube = (MarkCube) GameObject.Find("CubeMark").GetComponent(typeof(MarkCube));
		quarter = (Quarter) GameObject.Find("huatai0").GetComponent(typeof(Quarter));
	}
	
	public void  LateUpdate (){
		isLate();
	}
	
	
	
	public void  isLate (){
		var forward =  0.0f;
		forward = Vector3.Dot(playerCar.rigidbody.velocity, playerCar.transform.forward );
		// No latch guards this branch, so tooltip(105) is sent on every frame the car reverses
		// faster than 0.5.
		if( forward < -0.50f )
		{
			CarBack = true;
			Debug.Log ("汽车后退了");
			markCube.tooltip(105);
			
		}
		
		if( !CarStart )
		{
			if( forward > 0.50f )
				CarStart = true;
		}
		else
		{
			if( !CarStop )
				if( forward > -0.05f && forward < 0.05f )
				{
					CarStop = true;
					Debug.Log ("中途停车了");
					markCube.tooltip(101);
				}
		}
		
	}
	
	public void  GameReStart (){
		CarStop = false;
		CarStart = false;
		CarBack = false;
	}
}
