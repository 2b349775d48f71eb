using System;
using UnityEngine;

[Serializable]
public class LeftTurnTrafficLight : MonoBehaviour
{
    public virtual void Start()
    {
        // Falls back to a scene lookup by name when not assigned in the inspector, so the object
        // must be named PlayerCar.
        if (!playerCar) playerCar = GameObject.Find("PlayerCar").transform;

        Debug.Log("leftTurnTrafficLight start playerCar = " + playerCar);

        // Wheel paths are fixed; if the car hierarchy changes, FindChild returns null and the
        // GetComponent call throws here.
        var transform = playerCar.FindChild("Cardisplay/car_out/wheelFR");
        wheelFR = (Wheel) transform.GetComponent(typeof(Wheel));
        var transform2 = playerCar.FindChild("Cardisplay/car_out/wheelFL");
        wheelFL = (Wheel) transform2.GetComponent(typeof(Wheel));
        var transform3 = playerCar.FindChild("Cardisplay/car_out/wheelRL");
        wheelRL = (Wheel) transform3.GetComponent(typeof(Wheel));
        var transform4 = playerCar.FindChild("Cardisplay/car_out/wheelRR");
        wheelRR = (Wheel) transform4.GetComponent(typeof(Wheel));
        if (!targetEare)
            targetEare = (ObjectTimesTriged) GameObject.Find("EndEare")
                .GetComponent(typeof(ObjectTimesTriged));

        Debug.Log("leftTurnTrafficLight start targetEare = " + targetEare);
        if (!mainControl)
            mainControl = (MainControl) GameObject.Find("Main")
                .GetComponent(typeof(MainControl));

        Debug.Log("leftTurnTrafficLight start mainControl = " + mainControl);
    }

    public virtual void Update()
    {
        // Once fouled or levelled up, the scene stops checking, so OnLevelUP is called at most
        // once.
        if (isFoul) return;
        if (islevelup) return;
        // Level-up fires when the end area reports the car stayed there long enough.
        if (targetEare.isEnd && !islevelup) levelUp();
    }

    public virtual void levelUp()
    {
        islevelup = true;
        mainControl.OnLevelUP();
    }

    public virtual void Main()
    {
    }

    public Transform playerCar;
    public Wheel wheelFR;
    public Wheel wheelFL;
    public Wheel wheelRL;
    public Wheel wheelRR;
    public MainControl mainControl;
    public ObjectTimesTriged targetEare;
    public CenterLineTrigger centerLine;
    private bool islevelup;
    private bool isFoul;
}
