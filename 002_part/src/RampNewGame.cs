/*
 * When the player car's root enters this trigger, it resets the Rampstart component's state: the
 * stop count goes to zero, and CarPosition, CarBack and GameStart become false.
 */
using System;
using UnityEngine;

[Serializable]
public class RampNewGame : MonoBehaviour
{
    public Rampstart rampStart = null;
    public virtual void Start()
    {
	    rampStart = (Rampstart)GameObject.Find ("Rampstart").GetComponent(typeof(Rampstart));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
        {
            rampStart.CarStopNum  = 0;
			rampStart.CarPosition = false;
			rampStart.CarBack     = false;
            rampStart.GameStart = false;
        }
    }
}
