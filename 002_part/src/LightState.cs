/*
 * Tells callers whether the straight and left-turn lights allow movement by reading each light's
 * material color. Any color other than exactly red counts as go.
 */
using System;
using UnityEngine;

[Serializable]
public class LightState : MonoBehaviour
{
    public virtual void Start()
    {
        strightLight = transform.FindChild("Trafficlight").transform;
        turnLeftLight = transform.FindChild("LeftLight").transform;
    }

    public virtual bool isCanGoStright()
    {
        return strightLight.renderer.material.color == Color.red ? false : true;
    }

    public virtual bool isCanTurnLeft()
    {
        return turnLeftLight.renderer.material.color == Color.red ? false : true;
    }

    public virtual void Main()
    {
    }

    public Transform strightLight;
    public Transform turnLeftLight;
}
