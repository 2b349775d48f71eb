/*
 * When the player car enters this trigger, isFoul becomes true if the assigned light is not green
 * and false if it is green, so the latest entry decides.
 */
using System;
using UnityEngine;

[Serializable]
public class PedestrianCrossing : MonoBehaviour
{
    public virtual void Start()
    {
        collider.isTrigger = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
            if (trafficlight.isGreen)
                isFoul = false;
            else
                isFoul = true;
    }

    public virtual void Main()
    {
    }

    public TrafficLightsCN trafficlight;
    public bool isFoul;
}
