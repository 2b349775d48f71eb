using UnityEngine;

public class lookatcamera2 : MonoBehaviour {
	public lookatcamera2(){}
	
	public virtual void  Update (){		
		var vCameraPos =Camera.main.transform.position;
		var vDir =vCameraPos - transform.position;
		Vector3 vUp = transform.up;
		// The double cross product gives the part of vDir at right angles to local up.
		Vector3 vCross = Vector3.Cross(vUp,vDir);
		vCross = Vector3.Cross( vCross,vUp );
		
		// That flattened direction is the one looked along, so the object turns about its up axis.
		vDir = vCross;
		transform.rotation = Quaternion.LookRotation(vDir);		
	}
    public virtual void  Main (){
		
	}
}
