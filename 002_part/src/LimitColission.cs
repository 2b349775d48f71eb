/*
 * Reports a crash to the MainControl component on the object tagged "gui" whenever any collider
 * under the root named "PlayerCar" enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class LimitColission : MonoBehaviour {
	public MainControl mainControl;

	public virtual void Start  ()
		{
		mainControl = (GameObject.FindGameObjectWithTag("gui").GetComponent("MainControl"))as MainControl;
		}
	public virtual void OnTriggerEnter  ( Collider  other   )
		{
		if((other.transform.root.name == "PlayerCar"))
			{
				mainControl.OnCrash(0);	//crash功能
			}
		}
}
