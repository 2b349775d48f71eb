/*
 * Turns the object each frame to face the main camera, with the height difference zeroed so it
 * only turns about the vertical.
 */
using UnityEngine;

public class lookatcamera : MonoBehaviour {
	public lookatcamera(){}
	
	public virtual void Update(){
		
		if(Camera.main == null) return;
		var vCameraPos = 
			Camera.main.transform.position;
		
		var vDir = 
			vCameraPos - transform.position;		
		
		vDir.y=0;
		transform.rotation = Quaternion.LookRotation(vDir);		
}
public virtual void  Main (){
	}
}
