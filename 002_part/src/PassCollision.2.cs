/*
 * When a collider whose root object is named PlayerCar enters this trigger and Rampstart's
 * CarPosition is false, it logs and shows tooltip 1 through the MarkCube on CubeMark.
 */
using System;
using UnityEngine;

[Serializable]
public class PassCollision : MonoBehaviour
{
    public bool      CarCollision = false;
    public MarkCube  markCube     = null;
    public Rampstart RamPass      = null;

    public virtual void Start()
    {
        markCube = (MarkCube)GameObject.Find("CubeMark").GetComponent(typeof(MarkCube));
        RamPass  = (Rampstart)GameObject.Find("Rampstart").GetComponent(typeof(Rampstart));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
        {
            // When CarPosition is true, the entry is ignored.
            if (!RamPass.CarPosition)
            {
                Debug.Log("~~~~~~~~~~AAAAAAAAAAA" + RamPass.CarPosition);
                markCube.tooltip(1);
            }
        }
    }
}
