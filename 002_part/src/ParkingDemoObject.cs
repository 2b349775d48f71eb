using UnityEngine;

/// <summary>
/// What the demo scene shows: a road demo, or the parking exercise whose tips it plays (ParkingType).
/// The tips of LanguageText.curTipsString show one by one in the explanation window: the first when
/// the scene starts, the next each time the car reaches the checkpoint the ParkingTriggerList_New
/// waits for; the last ends the demo. In a road demo the checkpoints are the road autopilot's
/// WayPoints (the list's start being the first of them) and the autopilot ends the demo itself.
/// </summary>
public class ParkingDemoObject : MonoBehaviour
{
	private static ParkingDemoObject instance;
	public bool _RoadDemo = false;
	public int _ParkingDemoType = 0;
	// The light the road autopilot obeys on its way to the first checkpoint, the stop line.
	public TrafficLightsCN _TrafficLight;
	private bool m_bRun = false;

	void Awake()
	{
		instance = this;
	}

	public static ParkingDemoObject getInstance()
	{
		return instance;
	}

	void Start()
	{
		// A site exercise played as a demo reports no fault and no pass.
		GameObject mark = GameObject.Find("CubeMark");
		if(mark)
			((MarkCube)mark.GetComponent(typeof(MarkCube))).nIsDemo = true;
	}

	/// <summary>
	/// The explanation window's Continue: the demo goes on, or sets off the first time.
	/// </summary>
	public void startRun()
	{
		if(m_bRun)
			return;
		m_bRun = true;
		if(_RoadDemo)
		{
			stepWayPoint();
			GameObject.Find("PlayerCar").SendMessage("startRun");
		}
	}

	void Update()
	{
		ParkingTriggerList_New list = ParkingTriggerList_New.getInstance();
		if(!m_bRun || !list || !list.curTrans() || !((ParkingTrigger)list.curTrans().GetComponent(typeof(ParkingTrigger))).istriged)
			return;
		int tip = list.m_TagIndex + 1;
		bool more = list.next();
		if(_RoadDemo)
		{
			stepWayPoint();
			return;
		}
		showTip(tip);
		if(!more)
			((MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl))).DemoFinish();
	}

	/// <summary>
	/// The road autopilot drives to the checkpoint the list waits for, on red light only before the first.
	/// </summary>
	void stepWayPoint()
	{
		CarDemoControl_TrafficLights car = (CarDemoControl_TrafficLights)GameObject.Find("PlayerCar").GetComponent(typeof(CarDemoControl_TrafficLights));
		ParkingTriggerList_New list = ParkingTriggerList_New.getInstance();
		if(!car || !list)
			return;
		car.setCreentWPNum(list.m_TagIndex + 1);
		if(list.m_TagIndex == 0 && _TrafficLight)
			car.setTrafficLightOfPlayerCar(_TrafficLight);
		else
			car.clearTrafficLight();
	}

	/// <summary>
	/// Tip n in the explanation window, which holds the demo until its Continue.
	/// </summary>
	public void showTip(int n)
	{
		iGUICode_ReverseParkingDemo.getInstance().label_level.label.text = LanguageText.curTipsString()[n];
		ParkingExplain.getInstance().Show();
	}

	/// <summary>
	/// The demo from its start: the autopilot brakes and goes back, and the first tip waits for Continue.
	/// </summary>
	public void Restart()
	{
		if(m_bRun && _RoadDemo)
			GameObject.Find("PlayerCar").SendMessage("demoReStart");
		m_bRun = false;
		// The ramp demo's hold at the pole ends, and its barrier goes back down.
		GameObject pole = GameObject.Find("RampStart/2-Cube");
		if(pole)
			pole.SendMessage("EndDemo");
		if(ParkingTriggerList_New.getInstance())
			ParkingTriggerList_New.getInstance().m_TagIndex = 0;
		showTip(0);
	}
}
