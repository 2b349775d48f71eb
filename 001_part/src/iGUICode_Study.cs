using UnityEngine;
using iGUI;

/// <summary>
/// The lesson (scene Study) on iGUI_Study: the steps of LanguageText.curStudyString for the control
/// mode of the options, then the in-car steps. A step's text shows until the user does what it asks:
/// the cockpit's inputs (ScreentInput), a swipe, a pinch, or the mirror messages of DoubleTap. Finger
/// shows the gesture of the steps done on the screen. The last text of each part stays a while.
/// </summary>
public class iGUICode_Study : MonoBehaviour
{
	[HideInInspector]
	public iGUILabel label_study;

	// Seconds the last text of a part stays before the lesson goes on.
	static float			NEXT_TIME		= 3;

	private ScreentInput	m_ScreentInput;
	private bool			m_bManual;
	private string[]		m_StudyText;
	private TeachStep		m_TeachStep;
	private TeachInCar		m_TeachInCar;
	private bool			m_bInCar;

	void Start () {
		m_ScreentInput	= (ScreentInput)GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
		m_bManual		= Code_GameSave.getInstance().m_GameData.nManual;
		m_StudyText		= LanguageText.curStudyString(m_bManual ? 1 : 0);
		setTeachStep(TeachStep.Readly);
	}

	/// <summary>
	/// Each TeachStep names what has been done; its text asks for the next one.
	/// </summary>
	void Update () {
		if(m_bInCar)
			return;
		switch(m_TeachStep)
		{
		case TeachStep.Readly:		if(m_ScreentInput.getSteerInput() != 0) setTeachStep(TeachStep.TurnWheel); break;
		case TeachStep.TurnWheel:	if(m_ScreentInput.getTargetGear() > (int)Gear.NULLGEAR) setTeachStep(TeachStep.ForwardGear); break;
		case TeachStep.ForwardGear:	if(isDriving()) setTeachStep(TeachStep.ForwardMove); break;
		case TeachStep.ForwardMove:	if(m_ScreentInput.getHandbrakeInput() > 0) setTeachStep(TeachStep.Stop); break;
		case TeachStep.Stop:		if(m_ScreentInput.getTargetGear() == (int)Gear.GEAR_R && isDriving()) setTeachStep(TeachStep.FallBack); break;
		}
	}

	// The throttle down; in manual the clutch let up as well.
	bool isDriving () {
		return m_ScreentInput.getThrottleInput() > 0 && (!m_bManual || m_ScreentInput.getClutchInput() < 1);
	}

	void setTeachStep (TeachStep step) {
		m_TeachStep				= step;
		label_study.label.text	= m_StudyText[(int)step];
		switch(step)
		{
		case TeachStep.FallBack:	Finger.getInstance().startMove(); break;
		case TeachStep.TurnView:	Finger.getInstance().startZoom(); break;
		case TeachStep.ScaleView:
			Finger.getInstance().StopActive();
			Invoke("startInCar", NEXT_TIME);
			break;
		}
	}

	void startInCar () {
		m_bInCar	= true;
		m_StudyText	= LanguageText.curStudyString(2);
		GameObject.Find("changeView").SendMessage("changeView", 1);
		setTeachInCar(TeachInCar.Readly);
	}

	void setTeachInCar (TeachInCar step) {
		m_TeachInCar			= step;
		label_study.label.text	= m_StudyText[(int)step];
		switch(step)
		{
		case TeachInCar.Readly:			Finger.getInstance().startMove(); break;
		case TeachInCar.TurnView:		Finger.getInstance().startClick((int)ClickType.MIRROR_LEFT); break;
		case TeachInCar.TouchMirror:	Finger.getInstance().startMove(); break;
		case TeachInCar.TurnMirror:		Finger.getInstance().startClick((int)ClickType.MIRROR_LEFT_OUT); break;
		case TeachInCar.BackToInCar:
			Finger.getInstance().StopActive();
			Invoke("OnFinish", NEXT_TIME);
			break;
		}
	}

	void OnFinish () {
		Code_Tools.LoadLevel(SceneName.nMainScene);
	}

	public void On_Swipe (Gesture gesture) {
		if(!m_bInCar && m_TeachStep == TeachStep.FallBack)
			setTeachStep(TeachStep.TurnView);
		else if(m_bInCar && m_TeachInCar == TeachInCar.Readly && (gesture.swipe == SwipeType.Left || gesture.swipe == SwipeType.Right))
			setTeachInCar(TeachInCar.TurnView);
	}

	public void On_PinchIn (Gesture gesture) {
		OnZoom();
	}

	public void On_PinchOut (Gesture gesture) {
		OnZoom();
	}

	void OnZoom () {
		if(!m_bInCar && m_TeachStep == TeachStep.TurnView)
			setTeachStep(TeachStep.ScaleView);
	}

	/******************************************
	DoubleTap's messages
	*******************************************/
	public void ViewInMirrorCallBack () {
		if(m_bInCar && m_TeachInCar == TeachInCar.TurnView)
			setTeachInCar(TeachInCar.TouchMirror);
	}

	public void TurnInMirrorCallBack () {
		if(m_bInCar && m_TeachInCar == TeachInCar.TouchMirror)
			setTeachInCar(TeachInCar.TurnMirror);
	}

	public void ViewBackToInCarCallBack () {
		if(m_bInCar && m_TeachInCar == TeachInCar.TurnMirror)
			setTeachInCar(TeachInCar.BackToInCar);
	}
}
