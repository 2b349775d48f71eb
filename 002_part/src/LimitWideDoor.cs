/*
 * Referees a pass through three door triggers. The player car must be recorded at DoorCenter3,
 * then DoorCenter2, then DoorCenter1, and finally reach EndArea. A trigger reached before the
 * doors it depends on reports foul 0 through mainControl.OnCrash. LateUpdate also fouls a
 * reversing car. After a final foul or a level-up, isOver freezes every check until GameReStart
 * clears it along with the isTriged flags.
 */
using System;
using UnityEngine;

[Serializable]
public class LimitWideDoor : MonoBehaviour
{
    public Transform playerCar;

    public Transform limitWideDoor;

    public Transform doorCenter1;

    public Transform doorCenter2;

    public Transform doorCenter3;

    public ObjectTrigger trig1;

    public ObjectTrigger trig2;

    public ObjectTrigger trig3;

    public MainControl mainControl;

    public Transform endArea;

    public ObjectTrigger endTrig;

    private bool notUpdate;

    private bool isOver;

    public virtual void Start()
    {
        if (!playerCar)
            playerCar = GameObject.Find("PlayerCar").transform;
        if (!limitWideDoor)
            limitWideDoor = GameObject.Find("LimitWideDoor").transform;
        mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        doorCenter1 = limitWideDoor.FindChild("DoorCenter1").transform;
        doorCenter2 = limitWideDoor.FindChild("DoorCenter2").transform;
        doorCenter3 = limitWideDoor.FindChild("DoorCenter3").transform;
        trig1 = (ObjectTrigger)doorCenter1.GetComponent(typeof(ObjectTrigger));
        trig2 = (ObjectTrigger)doorCenter2.GetComponent(typeof(ObjectTrigger));
        trig3 = (ObjectTrigger)doorCenter3.GetComponent(typeof(ObjectTrigger));
        if (!endArea)
            endArea = limitWideDoor.FindChild("EndArea").transform;
        endTrig = (ObjectTrigger)endArea.GetComponent(typeof(ObjectTrigger));
    }

    public virtual void LateUpdate()
    {
        if (isOver)
            return;
        float velocity = 0.0f;
        velocity = Vector3.Dot(playerCar.rigidbody.velocity, playerCar.transform.forward);
        // Forward speed here is in metres per second. Below -0.5, foul 105 ends the attempt.
        if (velocity < -0.5)
        {
            Debug.Log("汽车后退了");
            playerFoul(105);
            return;
        }
        // After scaling to km/h, the same -0.5 limit catches slower reversing. For example, -0.3
        // m/s becomes -1.08 and gives foul 101. Because playerFoul does not treat 101 as final, it
        // is reported again every frame.
        velocity = velocity * 3.6f;
        if (velocity < -0.5)
        {
            playerFoul(101);
            return;
        }
        if (trig2.isTrigging && !trig3.isTriged)
        {
            playerFoul(0);
            return;
        }
        if (trig1.isTrigging)
        {
            if (!trig3.isTriged)
            {
                playerFoul(0);
                return;
            }
            if (!trig2.isTriged)
            {
                playerFoul(0);
                return;
            }
        }
        // Reaching the end area succeeds only when all three door flags are set. Missing flags are
        // checked from door 3 down to door 1, and each one gives foul 0.
        if (endTrig.isTrigging)
        {
            if (!trig3.isTriged)
            {
                playerFoul(0);
                return;
            }
            if (!trig2.isTriged)
            {
                playerFoul(0);
                return;
            }
            if (!trig1.isTriged)
            {
                playerFoul(0);
                return;
            }
            levelUp();
            return;
        }
    }

    public virtual void GameReStart()
    {
        trig1.isTriged = false;
        trig2.isTriged = false;
        trig3.isTriged = false;
        endTrig.isTriged = false;
        isOver = false;
    }

    public virtual void playerFoul(int index)
    {
        if (isOver)
            return;
        mainControl.OnCrash(index);
        // Code 101 is reported but leaves isOver clear, so checking continues.
        if (index == 101)
            return;
        isOver = true;
    }

    public virtual void levelUp()
    {
        if (isOver)
            return;
        mainControl.OnLevelUP();
        isOver = true;
    }
}
