/*
 * Each frame, the horizontal input axis turns the object about its Y axis and the vertical axis
 * moves it along the way it faces.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class Move : MonoBehaviour {
	public  float speed =3.0f;
	public  float rotateSpeed = 3.0f;
	

	public void  Update (){
		CharacterController controller  = (CharacterController)GetComponent(typeof(CharacterController));
              this.transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
		
		// Transform.TransformDirection 方法用于转换　
		//本地坐标系Ｖｅｃｔｏｒ３转换到全局坐标系
		Vector3 forward = this.transform.TransformDirection(Vector3.forward);
		float curSpeed = speed * Input.GetAxis ("Vertical");
		// SimpleMove takes a speed in units per second and applies gravity and frame time itself.
		controller.SimpleMove(forward * curSpeed);
	}
}
