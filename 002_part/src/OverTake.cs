using System;
using UnityEngine;

/// <summary>
/// Overtaking test trigger. The first hit decides the result and sets isPuse, which then freezes
/// this script until a restart (GameReStart).
/// </summary>
[Serializable]
public class OverTake : MonoBehaviour
{
    public DirectionSensor directionSensor;

    public Transform playerCar;

    public Transform targetCar;

    public AISensors aiSensors;

    public MainControl mainControl;

    public float angleForPlayer;

    public float distance;

    public Vector3 targetStartPosition;

    public Vector3 targetStartEulerAngles;

    private float time;

    private bool isPuse;

    public virtual void Start()
    {
        if (!playerCar)
            playerCar = GameObject.Find("PlayerCar").transform;
        if (!targetCar)
            targetCar = GameObject.Find("TargetCar").transform;
        aiSensors = (AISensors)targetCar.GetComponent(typeof(AISensors));
        if (!mainControl)
            mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        directionSensor = new DirectionSensor();
        directionSensor.setPlayerCar(playerCar);
        directionSensor.setTargetCar(targetCar);
        targetStartPosition = targetCar.position;
        targetStartEulerAngles = targetCar.eulerAngles;
    }

    public virtual void Update()
    {
        if (isPuse)
            return;
        var v = directionSensor.getDistance();
        float angle = directionSensor.getAngle();
        // Angle is refreshed every frame, so OnTriggerEnter uses the value from the latest update.
        angleForPlayer = directionSensor.getAngle();
        v = directionSensor.getDistance();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The target car entering the zone first counts as crash 2. The player only passes when
        // entering with the angle under 30 degrees.
        if (other.transform.root.name == targetCar.name && !isPuse)
        {
            mainControl.OnCrash(2);
            isPuse = true;
        }
        else if (other.transform.root.name == playerCar.name && Mathf.Abs(angleForPlayer) < 30 && !isPuse)
        {
            mainControl.OnLevelUP();
            isPuse = true;
        }
    }

    public virtual void GameReStart()
    {
        isPuse = false;
        targetCar.SendMessage("SpeedDownAndGoBack");
    }
}
