/*
 * Reports the first collision of this object to MainControl as crash code 102; later collisions
 * are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class CarCollision : MonoBehaviour
{
	public MainControl mainControl;
	
	private bool isOver;
	
	public virtual void Start()
	{
		this.mainControl = (MainControl)GameObject.FindGameObjectWithTag("gui").GetComponent(typeof(MainControl));
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (isOver)
		{
			return;
		}
		
        mainControl.OnCrash(102);
        // Latch; never cleared here.
        isOver = true;
	}
	
}
