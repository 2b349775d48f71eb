/*
 * Plays looping on-screen gesture hints (a one-finger swipe, a two-finger zoom and a tap) by
 * driving two FingerMove components. Awake publishes the static instance, and Start reads the
 * camera's pixel size and finds both FingerMove objects, so the start methods need Start to have
 * run first. Each start method sets the path, speed and image, then starts the movers. When both
 * movers have finished, Update restarts the current gesture according to the stored repeat type.
 * Pausing stops both movers and blocks the restart until ResumeAction.
 */
using UnityEngine;

//iGUI.dll  using namespace
using iGUI;

public class Finger : MonoBehaviour {
	//元素1
	public iGUIImage _Image_Thumb;
	//元素2
	public iGUIImage _Image_Middle;

	//FingerMove[]
	private FingerMove[] m_FingerMoves;

	//Use as singleton
	private static Finger instance;
	//手指动作类型
	private FingerType m_FingerType;

	//Click形式
	private ClickType m_ClickType;
	//repeat
	private RepeatType m_RepeatType;

	/*---------------------------------
	member Var
	-----------------------------------*/
	private bool m_bPause;
	private int m_iCount;
	//判断具图层，个数，1个为动1，2个为动2，显示手指个数
	private int m_FingerNum;
	//动作为2个，为sequence 时ｂ为true
	private bool m_bSequence = true;

	//判断是否渲染过
	private bool binit = true;

	/// <summary>
	/// Camera size in pixels, filled in by Start; every gesture position and speed is a fraction of
	/// it.
	/// </summary>
	private static Vector2 srceenSize = new Vector2(0,0);

	// Gets the instance of the Finger singleton
	public static Finger getInstance()
	{
		// Returns the component whose Awake ran last, or null before any Awake has run.
		return instance;
	}

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		Camera cam = GameObject.Find("MainCamera2").camera;

		srceenSize = new Vector2(cam.pixelWidth, cam.pixelHeight);
		
		// Index 0 is used by all three gestures, but index 1 only by zoom; the other gestures stop
		// it.
		m_FingerMoves = new FingerMove[]{GameObject.Find("8-Image - Finger0").GetComponent<FingerMove>(),
				GameObject.Find("9-Image - Finger1").GetComponent<FingerMove>()};

		m_FingerNum = 0;

	}
	
	// Update is called once per frame
	void Update () {
		// Both movers are stopped while paused, so without this check the code below would restart
		// them on the next frame.
		if( m_bPause ){ return; }

		//auto repeat
		if( !m_FingerMoves[0].getActive() && !m_FingerMoves[1].getActive() )
		{
			switch(m_RepeatType)
			{
			case RepeatType.REPEAT: ReStart( m_bSequence); break;
			// startMove stores the flipped flag back into m_bSequence, so a swipe alternates
			// direction each cycle: true, then false, then true.
			case RepeatType.TRIP: ReStart( !m_bSequence); break;
			default: break;
			}
		}
	}

	void ReStart( bool sequence)
	{
		m_iCount = 0;

		switch(m_FingerType)
		{
		case FingerType.MOVE: startMove( sequence); break;
		case FingerType.ZOOM: startZoom( sequence); break;
		// The stored ClickType is turned back into an int because startClick takes its type as an
		// int.
		case FingerType.CLICK: startClick( (int)m_ClickType); break;
		default: break;
		}
	}

	/// <summary>
	/// Starts the move.
	/// </summary>
	/// <returns>The move.</returns>
	public void startMove( bool sequence = true) {
		Debug.Log ("StartMove");

		m_bSequence = sequence;
		// TRIP makes Update reverse the swipe on each repeat.
		m_RepeatType = RepeatType.TRIP;
		//设置动作种类
		m_FingerType = FingerType.MOVE;
		//设置手指个数
		m_FingerMoves[1].StopAction();

		//设置移动路径
		if( sequence ){
			// With sequence true, the swipe runs from two thirds of the width to one third at
			// mid-height; on 960x640 that is (640,320) to (320,320).
			m_FingerMoves[0].setVector2_Start( new Vector2(srceenSize.x/3 *2, srceenSize.y/2), 0);
			m_FingerMoves[0].setVector2_End( new Vector2(srceenSize.x /3, srceenSize.y/2), 0);
		}else{
			m_FingerMoves[0].setVector2_Start( new Vector2(srceenSize.x/3, srceenSize.y/2), 0);
			m_FingerMoves[0].setVector2_End( new Vector2(srceenSize.x /3 *2, srceenSize.y/2), 0);
		}

		// The speed is height/320 pixels per frame on each axis; at 640 high that is 2 px, so the
		// 320 px swipe takes 160 frames.
		m_FingerMoves[0].setSpeed ( srceenSize.y/320 );

		m_FingerMoves[0].setFingerType((int)m_FingerType);
		m_FingerMoves[0].StartAction();

		//set fingerNum
		m_FingerNum = 1;
		m_iCount = 0;

		// Index 0 shows the hand texture.
		m_FingerMoves[0].setImage( 0);
	}

	/// <summary>
	/// Starts the zoom.
	/// </summary>
	/// <returns>The zoom.</returns>
	public void startZoom( bool sequence = true) {
		Debug.Log ("StartZoom");
		m_bSequence = sequence;
		m_RepeatType = RepeatType.REPEAT;

		//设置动作种类
		m_FingerType = FingerType.ZOOM;

		if( sequence )
		{
			//设置移动路径
			m_FingerMoves[0].setVector2_Start( new Vector2(srceenSize.x/2, srceenSize.y/2), 10);
			// Finger 0 rotates from 10 to -10 while finger 1 rotates from -20 to 40, which spreads
			// the two fingers apart.
			m_FingerMoves[0].setVector2_End( new Vector2(srceenSize.x/2-srceenSize.x/60, srceenSize.y/2+srceenSize.y/40), -10);

			//移动图层1设置
			m_FingerMoves[1].setVector2_Start( new Vector2(srceenSize.x/2+srceenSize.x/15, srceenSize.y/2-srceenSize.y/8), -20);
			m_FingerMoves[1].setVector2_End( new Vector2(srceenSize.x/2+srceenSize.x/12, srceenSize.y/2-srceenSize.y/6), 40);
		}else
		{
		}

		//自动配置速度
		//执行
		m_FingerMoves[0].adjuseSpeed();
		m_FingerMoves[1].adjuseSpeed();
		m_FingerMoves[0].setFingerType((int)m_FingerType);
		m_FingerMoves[0].StartAction();
		m_FingerMoves[1].setFingerType((int)m_FingerType);
		m_FingerMoves[1].StartAction();

		//set fingerNum
		m_FingerNum = 2;
		m_iCount = 0;

		m_FingerMoves[0].setImage( 1);
	}

	/// <summary>
	/// Starts the click.
	/// </summary>
	/// <returns>The click.</returns>
	public void startClick(int type = 0) {

		m_RepeatType = RepeatType.REPEAT;
		m_ClickType = (ClickType)type;

		switch(m_ClickType)
		{
		case ClickType.MIRROR_LEFT: break;
		case ClickType.MIRROR_LEFT_OUT: break;

		case ClickType.MIRROR_RIGHT: break;
		case ClickType.MIRROR_RIGHT_OUT: break;
		}

		//设置动作种类
		m_FingerType = FingerType.CLICK;
		//设置手指个数
		m_FingerMoves[1].StopAction();

		//set moving speed.
		m_FingerMoves[0].setSpeed ( srceenSize.y/320 );
		//set click position
		m_FingerMoves[0].setVector2_Start ( srceenSize/2, 0);

		m_FingerMoves[0].StartAction();
		m_FingerMoves[0].setFingerType((int)m_FingerType);

		//set fingerNum
		m_iCount = 0;
		m_FingerNum = 1;

		m_FingerMoves[0].setImage( 1);
	}

	/******************************************
	Externed Enable
	*******************************************/
	/// <summary>
	/// Stops the active.
	/// </summary>
	/// <returns>The active.</returns>
	public void StopActive() {
		//set hide directly
		m_FingerType = FingerType.NULL;
		// NULL types fall to the default branches in Update and ReStart, so nothing restarts.
		m_RepeatType = RepeatType.NULL;
		m_FingerMoves[0].StopAction();
		m_FingerMoves[1].StopAction();
	}

	public void PauseActive() {
		m_bPause = true;
		m_FingerMoves[0].StopAction();
		m_FingerMoves[1].StopAction();
	}

	public void ResumeAction()
	{
		m_bPause = false;
		// The gesture always restarts with sequence true; after StopActive the finger type is
		// NULL, so nothing starts.
		ReStart( true);
	}

}
