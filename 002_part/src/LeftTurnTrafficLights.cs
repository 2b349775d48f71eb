/*
 * Checks a left-turn stage each frame. It records a foul for a crosswalk violation or for touching
 * the center line while left turns are barred. When the end area reports the player finished, it
 * marks the level complete. Start fills any unset reference by looking up named scene objects.
 * After a foul or a level-up, Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LeftTurnTrafficLights : MonoBehaviour
{
    public virtual void Start()
    {
        if (!playerCar) playerCar = GameObject.Find("PlayerCar").transform;
        Debug.Log("playerCar = " + playerCar);
        if (!endEare)
            endEare = (ObjectTimesTriged) GameObject.Find("EndEare")
                .GetComponent(typeof(ObjectTimesTriged));

        Debug.Log("endEare = " + endEare);
        if (!centerLine)
            centerLine = (ObjectTrigger) GameObject.Find("Crossroads/CenterLine")
                .GetComponent(typeof(ObjectTrigger));

        Debug.Log("centerLine = " + centerLine);
        if (!pedestrianCrossing)
            pedestrianCrossing = (PedestrianCrossing) GameObject.Find("Crossroads/PedestrianCrossing")
                .GetComponent(typeof(PedestrianCrossing));

        Debug.Log("pedestrianCrossing = " + pedestrianCrossing);
        if (!lightState)
            lightState = (LightState) GameObject.Find("Crossroads/TrafficLight_1")
                .GetComponent(typeof(LightState));
    }

    public virtual void Update()
    {
        if (isFoul) return;
        if (islevelup) return;
        // The checks run in order within one frame. A crosswalk foul here does not stop the
        // center-line and end-area checks below, so in that frame a second foul can be logged and
        // the level-up can still be reached.
        if (pedestrianCrossing.isFoul) playerFoul("在红灯亮了之后压到了斑马线！");

        // LightState allows a left turn whenever the arrow's material color is anything other than
        // red.
        if (!lightState.isCanTurnLeft() && centerLine.isTrigging)
            playerFoul("在不能左转的时候要到了中线！");

        if (endEare.isEnd && !islevelup) levelUp();
    }

    public virtual void levelUp()
    {
        islevelup = true;
        Debug.Log("Level Up!");
    }

    public virtual void playerFoul(string str)
    {
        Debug.Log(str);
        // Once set, Update returns at its first line, so no later foul or level-up is recorded.
        isFoul = true;
    }

    public virtual void Main()
    {
    }

    public Transform playerCar;
    public ObjectTimesTriged endEare;
    public PedestrianCrossing pedestrianCrossing;
    public ObjectTrigger centerLine;
    public LightState lightState;
    private bool islevelup;
    public bool isFoul;
}
