/*
 * When a collider whose root object is named PlayerCar enters this trigger, calls EndDemo on the
 * Demo component found at RampStart/2-Cube.
 */
using System;
using UnityEngine;

[Serializable]
public class EndDemo : MonoBehaviour
{
    public Demo nDemo = null;

    public virtual void Start()
    {
        nDemo = (Demo)GameObject.Find("RampStart/2-Cube").GetComponent(typeof(Demo));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
        {
            nDemo.EndDemo();
        }
    }
}
