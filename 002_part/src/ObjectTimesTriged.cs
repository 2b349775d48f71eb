/*
 * Sets isEnd once the player car has stayed inside this trigger for time seconds (2 by default)
 * without leaving. Leaving resets the count, and isEnd stays true after that.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectTimesTriged : MonoBehaviour
{
    public float time;
    public bool isEnd;

    public ObjectTimesTriged()
    {
        time = 2;
    }

    public virtual void Start()
    {
        transform.collider.isTrigger = true;
    }

    public virtual void Update()
    {
    }

    public virtual void LateUpdate()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Any collider leaving resets the count, not only the player car.
        stayTime = 0;
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.transform.root.name == "PlayerCar" && !isEnd)
        {
            stayTime += Time.deltaTime;
            if (stayTime >= time) isEnd = true;
        }
    }

    public virtual void Main()
    {
    }

    private float stayTime;
}
