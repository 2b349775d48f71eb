/*
 * Drives the car relative to a target car and then toward an end area, writing inputs into
 * ScreentInput from the signed angle and distance to two tracked transforms, yr and yd. Start
 * resolves references and sends the target car setCanAutoRun false, and startRun sends true and
 * begins driving. At first yr is the target car and yd is "other". Once the target is more than 90
 * degrees off the car's heading, yr becomes "other" and yd the end area for the rest of the run.
 * demoReStart brakes and messages the target car, and after the stop speedDownAndRestart resets
 * the car.
 */
using System;
using UnityEngine;

[Serializable]
public class OverTakeDemoControl : MonoBehaviour
{
    public Transform playerCar;

    public Transform targetCar;

    public Transform directionMode;

    public Transform centerofmass;

    public MainControl mainControl;

    public Transform endEara;

    public ScreentInput screenInput;

    public Transform other;

    public Transform yr;

    public Transform yd;

    public bool nTargerTwo;

    private bool isStart;

    public Vector3 startPosition;

    public Vector3 startRotation;

    /// <summary>
    /// The clearance the car must have from yr, in calcDistance units, before it heads for yd.
    /// </summary>
    private float dis;

    private float maxSteeringAngle;

    private bool isSpeedDown;

    public OverTakeDemoControl()
    {
        dis = 3.0f;
        maxSteeringAngle = 33;
    }

    /// <summary>
    /// Resets the tracked pair and nTargerTwo so that each run starts in the first phase.
    /// </summary>
    public virtual void startRun()
    {
        isStart = true;
        yr = targetCar;
        yd = other;
        nTargerTwo = false;
        screenInput.setHandbrakeInput(0);
        screenInput.setTargetGear(2);
        screenInput.setClutchInput(0);
        targetCar.SendMessage("setCanAutoRun", true);
    }

    public virtual void Start()
    {
        if (!screenInput)
            screenInput = (ScreentInput)GameObject.Find("Main").GetComponent(typeof(ScreentInput));
        if (!playerCar)
            playerCar = transform;
        directionMode = playerCar.FindChild("Position").transform;
        centerofmass = playerCar.FindChild("mass of center");
        if (!targetCar)
            targetCar = GameObject.Find("TargetCar").transform;
        if (!endEara)
            endEara =  GameObject.Find("EndArea").transform;
        if (!other)
            other = GameObject.Find("other").transform;
        startPosition = transform.position;
        startRotation = transform.localEulerAngles;
        if (!mainControl)
            mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        yr = targetCar;
        yd = other;
        screenInput.setClutchInput(1);
        screenInput.setTargetGear(2);
        screenInput.setClutchInput(0);
        targetCar.SendMessage("setCanAutoRun", false);
    }

    public virtual void Update()
    {
        if (!isStart)
            return;
        float v = 0.0f;
        v = Vector3.Dot(transform.rigidbody.velocity, transform.forward);
        // Scaled to km/h, which are the units of the gear bands below.
        v = v * 3.6f;
        if (isSpeedDown)
        {
            if (v < 0.1f)
                speedDownAndRestart();
            return;
        }
        // The bands are open, so exactly 20 km/h, or a speed under 10 or over 50, keeps the
        // current gear. For example, 25 km/h selects gear 4.
        if (v > 10 && v < 20)
        {
            screenInput.setClutchInput(1);
            screenInput.setTargetGear(3);
            screenInput.setClutchInput(0);
        }
        else if (v > 20 && v < 30)
        {
            screenInput.setClutchInput(1);
            screenInput.setTargetGear(4);
            screenInput.setClutchInput(0);
        }
        else if (v > 30 && v < 40)
        {
            screenInput.setClutchInput(1);
            screenInput.setTargetGear(5);
            screenInput.setClutchInput(0);
        }
        else if (v > 40 && v < 50)
        {
            screenInput.setClutchInput(1);
            screenInput.setTargetGear(6);
            screenInput.setClutchInput(0);
        }
        float d1 = 0.0f;
        float d2 = 0.0f;
        float dDir1 = 0.0f;
        float dDir2 = 0.0f;
        d1 = calcDistance(yr);
        d2 = calcDistance(yd);
        dDir1 = calcDirectionOffset(yr);
        dDir2 = calcDirectionOffset(yd);
        // sin(|dDir1|)·d1 is the sideways distance of yr from the heading, so this asks for at
        // least dis of clearance. With d1 = 10 and dDir1 = 30, 0.5 ≥ 0.3 passes, while dDir1 = 10
        // gives 0.17 and fails. When d1 is below dis the ratio exceeds 1 and the test always
        // fails.
        if (Mathf.Sin(Mathf.Abs(dDir1) * Mathf.PI / 180) >= dis / d1)
        {
            if (d2 > 20)
                screenInput.setThrottleInput(1);
            else
                screenInput.setThrottleInput(0);
            if (Mathf.Abs(dDir2) < maxSteeringAngle)
            {
                float dAngle = calcDirectionOffset(targetCar);
                float dd = calcDistance(targetCar);
                // l is the distance to the target car projected on the heading. Above 6 the car
                // keeps straight. Closer than that, throttle becomes 0.01·d1 (0.15 at d1 = 15) and
                // the car steers toward yd.
                float l = Mathf.Cos(Mathf.Abs(dAngle) * Mathf.PI / 180) * dd;
                if (l > 6)
                    screenInput.setSteerInput(0);
                else
                {
                    screenInput.setThrottleInput(0.1f * d1 * 0.1f);
                    screenInput.setSteerInput(dDir2 / maxSteeringAngle);
                }
            }
            else if (dDir2 > 0)
                screenInput.setSteerInput(1);
            else
                screenInput.setSteerInput(-1);
        }
        else if (Mathf.Abs(dDir1) < 90)
            if (yr != other)
            {
                // Reached when clearance is lacking but yr is less than 90 degrees off the
                // heading. The steer is a fixed -0.2 while yr is the target car, and 0.2 below
                // when yr is "other".
                screenInput.setThrottleInput(0.1f * d1 * 0.1f);
                screenInput.setSteerInput(-0.2f);
            }
            else
            {
                screenInput.setThrottleInput(0.1f * d1 * 0.1f);
                screenInput.setSteerInput(0.2f);
            }
        else
            if (yr != other)
                if (d2 < 30)
                    screenInput.setThrottleInput(0);
        // Until nTargerTwo is set, the pair is rechosen every frame. Once set, the switch lasts
        // until startRun.
        if (!nTargerTwo)
            if (Mathf.Abs(dDir1) > 90)
            {
                yr = other;
                yd = endEara;
                nTargerTwo = true;
            }
            else
            {
                yr = targetCar;
                yd = other;
            }
    }

    public virtual float calcDistance(Transform target)
    {
        return Vector3.Distance(centerofmass.position, target.transform.position);
    }

    /// <summary>
    /// Every call re-aims the shared marker at its own target before reading it, so each of
    /// Update's calls sees the marker pointed correctly.
    /// </summary>
    public virtual float calcDirectionOffset(Transform target)
    {
        directionMode.LookAt(target);
        Vector3 worldForwardInCar = default(Vector3);
        worldForwardInCar = centerofmass.InverseTransformDirection(Vector3.forward);
        Vector3 worldForwardInAim = default(Vector3);
        worldForwardInAim = directionMode.InverseTransformDirection(Vector3.forward);
        var carFlat = Vector2.zero;
        carFlat.x = worldForwardInCar.x;
        carFlat.y = worldForwardInCar.z;
        var aimFlat = Vector2.zero;
        aimFlat.x = worldForwardInAim.x;
        aimFlat.y = worldForwardInAim.z;
        float offset = Vector2.Angle(carFlat, aimFlat);
        float cross = aimFlat.x * carFlat.y - carFlat.x * aimFlat.y;
        if (cross > 0)
            offset = -offset;
        return offset;
    }

    /// <summary>
    /// The parameter hides the field of the same name, so this checks the collider's root name.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "EndArea")
        {
            mainControl.DemoFinish();
            targetCar.SendMessage("SpeedDownAndGoBack");
        }
    }

    public virtual void demoReStart()
    {
        screenInput.setbrakeInput(1);
        screenInput.setHandbrakeInput(2);
        isSpeedDown = true;
        targetCar.SendMessage("SpeedDownAndGoBack");
    }

    public virtual void speedDownAndRestart()
    {
        // The car goes back to the pose recorded in Start with all inputs released. Clearing
        // isStart leaves it parked until startRun.
        transform.localPosition = startPosition;
        transform.localEulerAngles = startRotation;
        isStart = false;
        targetCar.SendMessage("setCanAutoRun", false);
        screenInput.setSteerInput(0);
        screenInput.setHandbrakeInput(0);
        screenInput.setThrottleInput(0);
        screenInput.setbrakeInput(0);
        screenInput.setTargetGear(1);
        screenInput.setClutchInput(0);
        isSpeedDown = false;
    }
}
