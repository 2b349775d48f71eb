/*
 * Flags a foul when the player's car has spent more than stayTime inside this trigger. If both
 * front wheels rest on the crossing, a foul counts only on a red light; otherwise any such stay is
 * a foul.
 */
using System;
using UnityEngine;

[Serializable]
public class CenterLineTrigger : MonoBehaviour
{
    public virtual void Start()
    {
        transform.collider.isTrigger = true;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
    }

    public virtual void OnTriggerExit(Collider other)
    {
    }

    public virtual void OnTriggerStay(Collider other)
    {
        // Frame time adds up over every stay callback, from any collider. Once the total passes
        // stayTime (2 by default), each later stay runs the foul check.
        time += Time.deltaTime;

        if (time > stayTime) IsFoul(other);
    }

    public virtual void IsFoul(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
            if (wheelFR.hitDown.collider && wheelFR.hitDown.collider.transform.parent.name == "Crossway_01" &&
                wheelFL.hitDown.collider && wheelFL.hitDown.collider.transform.parent.name == "Crossway_01")
            {
                if (trafficlight.isRed) isFoul = true;
            }
            else
            {
                isFoul = true;
            }
    }

    public virtual void Main()
    {
    }

    public CenterLineTrigger()
    {
        stayTime = 2;
    }

    public TrafficLightsCN trafficlight;
    public bool isFoul;
    public Wheel wheelFR;
    public Wheel wheelFL;
    public Wheel wheelRL;
    public Wheel wheelRR;
    private float time;
    private float stayTime;
}
