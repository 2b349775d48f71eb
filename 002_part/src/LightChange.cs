/*
 * Cycles a traffic light between red (10 s) and green (5 s) and drives a separate left-turn arrow.
 * The main light switches when tt reaches the current interval. While the main light is red, the
 * arrow turns green after the green interval has passed and turns red again when the main light
 * goes green. Start sets the first colors from the inspector states. The two change methods switch
 * at once.
 */
using System;
using UnityEngine;

[Serializable]
public class LightChange : MonoBehaviour
{
    public virtual void Start()
    {
        // The children Trafficlight and LeftLight must exist. Their renderer material colors are
        // what LightState reads.
        if (!lights) lights = transform.FindChild("Trafficlight").transform;
        Debug.Log("lights = " + lights);
        if (!leftLight) leftLight = transform.FindChild("LeftLight").transform;
        Debug.Log("leftLight = " + leftLight);
        // Only RED and GREEN are handled here. Any other state leaves the light uncolored and
        // intervalTime at zero, and Update then changes nothing.
        if (lightState == LIGHTSTATE.RED)
        {
            lights.renderer.material.color = Color.red;
            intervalTime = intervalRedTime;
        }
        else if (lightState == LIGHTSTATE.GREEN)
        {
            lights.renderer.material.color = Color.green;
            intervalTime = intervalGreenTime;
        }

        if (leftLightState == LIGHTSTATE.RED)
        {
            leftLight.renderer.material.color = Color.red;
        }
        else if (leftLightState == LIGHTSTATE.GREEN)
        {
            leftLight.renderer.material.color = Color.green;
        }
    }

    public virtual void Update()
    {
        tt += Time.deltaTime;
        // Logs the whole seconds left in the current phase; the cast truncates, so 10 - 3.7 = 6.3
        // logs 6.
        Debug.Log("nn = " + (int) (intervalTime - tt));

        if (lightState == LIGHTSTATE.RED)
        {
            // With red at 10 and green at 5, the arrow turns green at tt = 5 and stays green for
            // the last 5 s of red. This check repeats every frame after that point.
            if (tt >= intervalGreenTime)
            {
                leftLight.renderer.material.color = Color.green;
                leftLightState = LIGHTSTATE.GREEN;
            }

            if (tt >= intervalTime)
            {
                // Resetting tt starts the next phase's count from zero; any time past the interval
                // is dropped.
                tt = 0;
                lights.renderer.material.color = Color.green;
                intervalTime = intervalGreenTime;
                lightState = LIGHTSTATE.GREEN;
                // The arrow goes red as the main light turns green, so left turns are allowed only
                // in the later part of red.
                leftLight.renderer.material.color = Color.red;
                leftLightState = LIGHTSTATE.RED;
            }
        }
        else if (lightState == LIGHTSTATE.GREEN)
        {
            // This branch leaves the arrow as it is.
            if (tt >= intervalTime)
            {
                tt = 0;
                lights.renderer.material.color = Color.red;
                intervalTime = intervalRedTime;
                lightState = LIGHTSTATE.RED;
            }
        }
    }

    public virtual void lightColorChange()
    {
        // Restarting the timer gives the new color its full interval.
        tt = 0;

        if (lightState == LIGHTSTATE.RED)
        {
            lights.renderer.material.color = Color.green;
            intervalTime = intervalGreenTime;
            lightState = LIGHTSTATE.GREEN;
            leftLight.renderer.material.color = Color.red;
            leftLightState = LIGHTSTATE.RED;
        }
        else if (lightState == LIGHTSTATE.GREEN)
        {
            lights.renderer.material.color = Color.red;
            intervalTime = intervalRedTime;
            lightState = LIGHTSTATE.RED;
        }
    }

    /// <summary>
    /// Flips only the arrow. During a red phase, Update sets the arrow green again once tt reaches
    /// the green interval, so a manual change can be overridden.
    /// </summary>
    public virtual void leftLightColorChange()
    {
        lt = 0;

        if (leftLightState == LIGHTSTATE.RED)
        {
            leftLight.renderer.material.color = Color.green;
            leftLightState = LIGHTSTATE.GREEN;
        }
        else if (leftLightState == LIGHTSTATE.GREEN)
        {
            leftLight.renderer.material.color = Color.red;
            leftLightState = LIGHTSTATE.RED;
        }
    }

    public virtual void Main()
    {
    }

    public Transform lights;
    public Transform leftLight;
    public LIGHTSTATE lightState;
    public LIGHTSTATE leftLightState;
    private int intervalRedTime;
    private int intervalGreenTime;
    private float intervalTime;
    private float leftChangeTime;
    private float tt;
    private float lt;

    public LightChange()
    {
        intervalRedTime = 10;
        intervalGreenTime = 5;
    }
}
