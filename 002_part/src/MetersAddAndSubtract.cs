/*
 * Checks a gear drill on a road segment. Once the car touches the start trigger, it must shift up
 * one gear at a time to 6, then down one at a time, and reach the end trigger in gear 3 or lower.
 * Update copies the drivetrain gear into currentGear and compares it with the last accepted gear
 * in lastGear, while state moves from NULL to UP to DOWN. Fouls and the pass go to mainControl,
 * and isOver stops all checks until GameReStart.
 */
using System;
using UnityEngine;

[Serializable]
public class MetersAddAndSubtract : MonoBehaviour
{
    public Transform playerCar;

    public Transform startPosition;

    public Transform endPosition;

    public ObjectTrigger starTrig;

    public ObjectTrigger endTrig;

    public Drivetrain drivetrain;

    public Transform rold;

    public ScreentInput screenInput;

    public MainControl mainControl;

    public STATE state;

    public bool[] dw;

    public int lastGear;

    public int currentGear;

    private bool isOver;

    public MetersAddAndSubtract()
    {
        dw = new bool[5];
        lastGear = 1;
        currentGear = 1;
    }

    public virtual void Start()
    {
        if (!playerCar)
            playerCar = GameObject.Find("PlayerCar").transform;
        drivetrain = (Drivetrain)playerCar.GetComponent(typeof(Drivetrain));
        if (!rold)
            rold = GameObject.Find("Rold").transform;
        if (!startPosition)
            startPosition = rold.FindChild("StartPosition").transform;
        if (!endPosition)
            endPosition = rold.FindChild("EndPosition").transform;
        if (!mainControl)
            mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        screenInput = (ScreentInput)GameObject.Find("Main").transform.GetComponent(typeof(ScreentInput));
        drivetrain = (Drivetrain)playerCar.GetComponent(typeof(Drivetrain));
        lastGear = drivetrain.gear;
        state = STATE.NULL;
    }

    public virtual void Update()
    {
        if (isOver)
            return;
        // A drivetrain gear of 1 is not copied, so currentGear keeps the last other gear.
        if (drivetrain.gear != 1)
            currentGear = drivetrain.gear;
        float velocity = 0.0f;
        velocity = Vector3.Dot(playerCar.rigidbody.velocity, playerCar.transform.forward);
        if (velocity < -0.5)
        {
            playerFoul(3);
            return;
        }
        // The state is forced back to UP on every frame the start trigger reports contact.
        if (((ObjectTrigger)startPosition.GetComponent(typeof(ObjectTrigger))).isTrigging)
            state = STATE.UP;
        // Once the drill has begun, a forward speed under 0.1 reports the non-final code 101 on
        // every slow frame.
        if (state != STATE.NULL)
            if (velocity < 0.1f)
                playerFoul(101);
        switch (state)
        {
            case STATE.UP:
                // Example: from lastGear 3, gear 4 is accepted. Gear 5 skips a gear and gear 2
                // goes down, and both give foul 0.
                if (lastGear > currentGear)
                    playerFoul(0);
                else if (lastGear < currentGear)
                    if (currentGear - lastGear == 1)
                    {
                        lastGear = currentGear;
                        if (currentGear == 6)
                            state = STATE.DOWN;
                    }
                    else if (currentGear - lastGear > 1)
                        playerFoul(0);
                break;
            // Going down, a single step is accepted, and an unchanged gear is allowed. A skip such
            // as 5 to 3, or any shift back up, gives foul 1.
            case STATE.DOWN:
                if (currentGear - lastGear == -1)
                    lastGear = currentGear;
                else if (currentGear - lastGear < -1)
                    playerFoul(1);
                else if (currentGear - lastGear > 0)
                    playerFoul(1);
                break;
            default:
                break;
        }
        // The end trigger passes only in DOWN with gear 3 or lower. Reaching it still in UP, for
        // example, gives foul 2.
        if (((ObjectTrigger)endPosition.GetComponent(typeof(ObjectTrigger))).isTriged)
            if (state == STATE.DOWN && currentGear <= 3)
                levelUp();
            else
                playerFoul(2);
    }

    public virtual void GameReStart()
    {
        state = STATE.NULL;
        lastGear = 1;
        currentGear = 1;
        isOver = false;
        ((ObjectTrigger)endPosition.GetComponent(typeof(ObjectTrigger))).isTriged = false;
    }

    public virtual void playerFoul(int index)
    {
        mainControl.OnCrash(index);
        if (index == 101)
            return;
        isOver = true;
    }

    public virtual void levelUp()
    {
        Debug.Log("Level Up!");
        mainControl.OnLevelUP();
        isOver = true;
    }
}
