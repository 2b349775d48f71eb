/*
 * Watches the end area and, once it reports the player finished, calls the main controller's
 * level-up a single time. Start looks up the player car, its four wheels, the end area and the
 * controller by name when they are not assigned. Update then polls the end area each frame until
 * the level-up happens.
 */
using System;
using UnityEngine;

[Serializable]
public class LeftTurnTrafficLight : MonoBehaviour
{
    public virtual void Start()
    {
        if (!playerCar) playerCar = GameObject.Find("PlayerCar").transform;

        Debug.Log("leftTurnTrafficLight start playerCar = " + playerCar);

        // These paths assume a fixed child layout under PlayerCar; if a child is missing,
        // FindChild returns null and the GetComponent call on it throws.
        wheelFR = (Wheel) playerCar.FindChild("Cardisplay/car_out/wheelFR").GetComponent(typeof(Wheel));
        wheelFL = (Wheel) playerCar.FindChild("Cardisplay/car_out/wheelFL").GetComponent(typeof(Wheel));
        wheelRL = (Wheel) playerCar.FindChild("Cardisplay/car_out/wheelRL").GetComponent(typeof(Wheel));
        wheelRR = (Wheel) playerCar.FindChild("Cardisplay/car_out/wheelRR").GetComponent(typeof(Wheel));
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
        if (isFoul) return;
        // After the first level-up, islevelup makes Update return here, so OnLevelUP is reached
        // only once.
        if (islevelup) return;
        if (targetEare.isEnd && !islevelup) levelUp();
    }

    public virtual void levelUp()
    {
        // The flag is set before OnLevelUP is called, so a later Update cannot start a second
        // level-up.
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
