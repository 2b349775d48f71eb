/*
 * Keeps a flag that is true while any collider stays in this trigger, and false after any collider
 * leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class CarParkingTrigger : MonoBehaviour
{
    public Collider other;
    public bool     istriged = false;

    public virtual void OnTriggerStay(Collider other)
    {
            istriged = true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
            istriged = false;
    }
}
