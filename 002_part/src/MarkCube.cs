/*
 * Shows the course markers for one step and restores the car arrow. Start caches the "CubeMark"
 * parent, lights the arrows of children whose markSteps equals displaySteps, keeps their
 * transforms in markCube and records the "MycarArrow" yaw. removeMark hides and drops the kept
 * markers. PassLeve and tooltip set the pause flags and, outside demo mode, notify MainControl.
 * dataInitialization resets the counters, re-adds step-1 markers and puts the arrow back to its
 * recorded yaw.
 */
using System;

[Serializable]
public class MarkCube : UnityEngine.MonoBehaviour
{
    public UnityScript.Lang.Array markCube;
    public UnityEngine.Transform markArray;
    public MarkCubeSteps markCubeSteps;
    public int displaySteps;
    public int carCollision;
    public bool nSuspend;
    public bool nIsDemo;
    public ParkingCube nParkingCube;
    public bool nGameOver;
    public bool nIsInitial;
    public float nCarArrow;
    public MarkCube() : base()
    {
        markCube = new UnityScript.Lang.Array();
        displaySteps = 1;
        nIsInitial = true;
    }

    public virtual void Start()
    {
        markArray = UnityEngine.GameObject.Find("CubeMark").transform;
        addMark();
        nParkingCube = (ParkingCube)UnityEngine.GameObject.Find("CubeMark").GetComponent(typeof(ParkingCube));
        // A zero yaw counts as unset, so a value already set before Start is kept, and
        // dataInitialization writes this value back later.
        if (nCarArrow == 0) nCarArrow = UnityEngine.GameObject.Find("MycarArrow").transform.eulerAngles.y;
    }

    public virtual void addMark()
    {
        for (int i = 0; i < markArray.GetChildCount(); i++)
        {
            markCubeSteps = (MarkCubeSteps)UnityEngine.GameObject.Find("CubeMark").transform.GetChild(i).GetComponent(
                typeof(MarkCubeSteps));
            // Only matching children are shown and pushed, and markCube is never cleared here, so
            // entries from earlier calls stay until removeMark runs.
            if (markCubeSteps.markSteps == displaySteps)
            {
                UnityEngine.GameObject.Find("CubeMark").transform.GetChild(i).transform.FindChild("arrow").renderer.enabled
                        = true;
                markCube.Push(UnityEngine.GameObject.Find("CubeMark").transform.GetChild(i).transform);
            }
        }
    }

    public virtual void removeMark()
    {
        // The i-- and i++ cancel, leaving i at 0, so with 3 entries the loop runs three passes,
        // each hiding and removing element 0, until markCube is empty.
        for (var i = 0; i < markCube.Count; i--, i++)
        {
            UnityEngine.Transform markCubeArrow = (UnityEngine.Transform)markCube[0];
            markCubeArrow.FindChild("arrow").renderer.enabled = false;//暂时关闭预制体渲染器
            markCube.Remove(markCube[0]);
        }
    }

    public virtual void PassLeve()
    {
        nGameOver = true;
        nSuspend = true;
        if (nIsDemo)
            return;
        ((MainControl)UnityEngine.GameObject.Find("GUI_Game").GetComponent(typeof(MainControl))).OnLevelUP();
        UnityEngine.Debug.Log("过关");
    }

    public virtual void tooltip(int index)
    {
        if (nIsDemo)
            return;
        UnityEngine.Debug.Log(
            "发生了错误操作,错误次数为:" + this.carCollision + "传入值为：" + index
                   );

        // The logged count above is the value before this increment.
        ++this.carCollision;
        nSuspend = true;//暂停游戏
        ((MainControl)UnityEngine.GameObject.Find("GUI_Game").GetComponent(typeof(MainControl))).OnCrash(index);
    }

    public virtual void dataInitialization()
    {
        UnityEngine.Debug.Log("~~~~~~~~数据初始化");
        this.carCollision = 0;
        nSuspend = false;
        displaySteps = 1;
        addMark();
        nParkingCube.carPassNum = 0;
        nParkingCube.reomwArrow();
        nIsInitial = false;
        UnityEngine.GameObject.Find("MycarArrow").transform.renderer.enabled = true;//打开箭头预制体渲染器
        // Vector3 is a struct, so y is changed on a copy that must be assigned back to take
        // effect.
        UnityEngine.Vector3 arrowAngles = UnityEngine.GameObject.Find("MycarArrow").transform.eulerAngles;
        arrowAngles.y = nCarArrow;
        UnityEngine.GameObject.Find("MycarArrow").transform.eulerAngles = (arrowAngles);

    }
}
