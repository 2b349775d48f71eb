/*
 * Drives the car along a chain of waypoint transforms by writing throttle, brake, gear, clutch and
 * steering values into a ScreentInput each frame, and obeys an assigned TrafficLightsCN by braking
 * on red and speeding up on green. Start gathers the scene references and the waypoint list.
 * Nothing moves until startRun sets isStart, and Update does nothing while mainControl.isPass is
 * true. A restart has two phases: demoReStart brakes and raises isSpeedDown, then Update waits for
 * the car to stop and calls speedDownAndRestart, which puts the car back at its recorded start
 * pose and clears isStart, so startRun is needed again.
 */
using System;
using UnityEngine;

[Serializable]
public class CarDemoControl_TrafficLights : MonoBehaviour
{
    private ScreentInput screenInput;

    private Transform directionMode;

    private Transform centerofmass;

    public TrafficLightsCN trafficLightsEU;

    public int currentWpNum;

    public PASSTYPE passType;

    /// <summary>
    /// Filled in Start with the children of waypointsName in child order. Update aims at the entry
    /// at currentWpNum, which in this class changes only through setCreentWPNum and
    /// speedDownAndRestart.
    /// </summary>
    public UnityScript.Lang.Array waypoints;

    public Transform waypointsName;

    public float maxSteeringAngle;

    public MainControl mainControl;

    public Vector3 startPosition;

    public Vector3 startRotation;

    private Transform waypoint;

    public bool isStart;

    private bool isSpeedDown;

    public string otherName;

    public CarDemoControl_TrafficLights()
    {
        maxSteeringAngle = 33;
    }

    public virtual void Start()
    {
        if (!screenInput)
            screenInput = (ScreentInput)GameObject.Find("Main").GetComponent(typeof(ScreentInput));
        // The local pose is recorded before any driving so that speedDownAndRestart can return the
        // car to it.
        startPosition = gameObject.transform.localPosition;
        startRotation = gameObject.transform.localEulerAngles;
        waypoints = new UnityScript.Lang.Array();
        if (!waypointsName)
            waypointsName = GameObject.Find("WayPoints").transform;
        var wLength = waypointsName.GetChildCount();
        for (var i = 0; i < wLength; i++)
        {
            Transform t = waypointsName.GetChild(i);
            waypoints.Add(t);
        }
        if (!directionMode)
        {
            // A child named "Position" serves as the aiming marker. If there is none, a copy of
            // the Resources prefab is placed at the car's pose and parented to the car so it moves
            // with it.
            directionMode = transform.FindChild("Position");
            if (!directionMode)
            {
                Transform t = (Transform)Resources.Load("Common/Prefab/Position", typeof(Transform));
                directionMode = (Transform)Instantiate(t, transform.position, transform.rotation);
                directionMode.parent = transform;
            }
        }
        if (!centerofmass)
            centerofmass = transform.FindChild("mass of center");
        Drivetrain drivetrain = null;
        drivetrain = (Drivetrain)GetComponent(typeof(Drivetrain));
        drivetrain.autoClutch = true;
        if (!mainControl)
            mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        screenInput.setTargetGear(2);
    }

    public virtual void startRun()
    {
        isStart = true;
    }

    public virtual void Update()
    {
        Debug.Log(" Update  isStart = " + isStart);
        if (!isStart)
            return;
        if (mainControl.isPass)
            return;
        // During the speed-down phase only the stop test runs, and any forward speed under 0.1,
        // including reversing, counts as stopped. No driving inputs are written, so the brake and
        // handbrake from demoReStart stay applied.
        if (isSpeedDown)
        {
            float velocity = 0.0f;
            velocity = Vector3.Dot(transform.rigidbody.velocity, transform.forward);
            if (velocity < 0.1f)
                speedDownAndRestart();
        }
        else
        {
            // Past the last waypoint nothing is written, so the previous frame's inputs stay in
            // effect.
            if (currentWpNum >= waypoints.length)
                return;
            // These base inputs are rewritten every frame, so a light that is neither red nor
            // green falls back to half throttle in gear 2.
            screenInput.setHandbrakeInput(0);
            screenInput.setbrakeInput(0);
            screenInput.setThrottleInput(0.5f);
            screenInput.setTargetGear(2);
            screenInput.setClutchInput(0);
            waypoint = (Transform)waypoints[currentWpNum];
            if (!waypoint)
                return;
            float distance = calcDistance(waypoint);
            // The marker must be turned toward the waypoint first, because calcDirectionOffset
            // reads only the current orientations of the marker and centerofmass.
            directionMode.LookAt(waypoint);
            float offset = calcDirectionOffset(waypoint);
            // Offsets inside the limit map linearly and larger ones saturate: with the limit at
            // 33, an offset of 16.5 gives a steer of 0.5, 40 gives 1 and -50 gives -1.
            if (Mathf.Abs(offset) < maxSteeringAngle)
            {
                screenInput.setSteerInput(offset / maxSteeringAngle);
            }
            else if (offset > 0)
            {
                screenInput.setSteerInput(1);
            }
            else
            {
                screenInput.setSteerInput(-1);
            }
            // With no light assigned the base inputs stand. Red overrides them with full brake and
            // gear 1, and green with 0.7 throttle and gear 2. Red wins if both flags are set.
            if (trafficLightsEU != null)
                if (trafficLightsEU.isRed)
                {
                    screenInput.setThrottleInput(0);
                    screenInput.setbrakeInput(1);
                    screenInput.setTargetGear(1);
                }
                else if (trafficLightsEU.isGreen)
                {
                    screenInput.setbrakeInput(0);
                    screenInput.setThrottleInput(0.7f);
                    screenInput.setTargetGear(2);
                }
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        otherName = other.transform.name;
        if (otherName == "EndEare" )
        {
            demoFinish();
        }
    }

    public virtual float calcDistance(Transform waypoint)
    {
        return Vector3.Distance(centerofmass.position, waypoint.transform.position);
    }

    /// <summary>
    /// Signed yaw difference in degrees between the car body and the direction marker, measured in
    /// the XZ plane. The sign comes from the 2D cross product: a positive cross makes the offset
    /// negative.
    /// </summary>
    public virtual float calcDirectionOffset(Transform waypoint)
    {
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
        // Worked case: carFlat (0, 1) and aimFlat (1, 0) give an angle of 90 and a cross of 1·1 −
        // 0·0 = 1, so the result is -90.
        float cross = aimFlat.x * carFlat.y - carFlat.x * aimFlat.y;
        if (cross > 0)
            offset = -offset;
        return offset;
    }

    public virtual void setCreentWPNum(int num)
    {
        currentWpNum = num;
    }

    public virtual void setTrafficLightOfPlayerCar(TrafficLightsCN tra)
    {
        trafficLightsEU = tra;
    }

    public virtual void clearTrafficLight()
    {
        trafficLightsEU = null;
    }

    public virtual void demoFinish()
    {
        mainControl.SendMessage("DemoFinish");
    }

    /// <summary>
    /// This only starts the stop. Update reaches the stop check only while isStart is true and
    /// mainControl.isPass is false.
    /// </summary>
    public virtual void demoReStart()
    {
        screenInput.setbrakeInput(1);
        screenInput.setHandbrakeInput(2);
        isSpeedDown = true;
    }

    public virtual void speedDownAndRestart()
    {
        // Clearing isStart leaves the car parked at its start pose with the inputs released in
        // gear 1 until startRun is called again.
        isStart = false;
        transform.localPosition = startPosition;
        transform.localEulerAngles = startRotation;
        currentWpNum = 0;
        screenInput.setSteerInput(0);
        screenInput.setHandbrakeInput(0);
        screenInput.setThrottleInput(0);
        screenInput.setbrakeInput(0);
        screenInput.setTargetGear(1);
        screenInput.setClutchInput(0);
        isSpeedDown = false;
    }
}
