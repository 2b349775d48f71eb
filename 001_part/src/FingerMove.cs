/*
 * Animates one iGUI image either along a straight path with rotation or as a timed tap, advancing
 * once per frame while active. The setters convert centre points to top-left positions using the
 * image's current size, and they store the signed start and end angles. Speed comes either from a
 * scalar or from adjuseSpeed, which spreads the distance over 50 frames. The move animation ends
 * itself when position and rotation both reach their targets; Finger polls getActive to decide
 * when to restart.
 */
using UnityEngine;

//iGUI.dll  using namespace
using iGUI;

public class FingerMove : MonoBehaviour {
	//ResourceSet
	private static string STRING_THUMB = "Common/iGUI_Resources/thumb";
	private static string STRING_FORE = "Common/iGUI_Resources/forefinger";
	private static string STRING_HAND = "Common/iGUI_Resources/hand";

	//private member
	//GameObject GUI 元素
	public iGUIImage _Image;
	private Vector2 m_Vector2Start = new Vector2(100, 0);
	private Vector2 m_Vector2End = new Vector2(5, 0);
	private Vector2 m_Speed = new Vector2(0, 0);

	//元素旋转信息
	private float m_fRotationStart;
	private float m_fRotationEnd;
	private float m_fRotationSpeed;

	private bool m_bMove;
	private bool m_bClick;

	//激活状态为True
	private bool m_bActive;
	/// <summary>
	/// Holds a FingerType value cast to int; only CLICK selects the tap animation.
	/// </summary>
	private int m_FingerType;
	private int m_iCount;

	//图标的类型
	private int m_iTypeImage = -1;

	// Use this for initialization
	void Start () {
		//初始非激活状态
		m_bActive = false;
	}
	
	// Update is called once per frame
	void Update () {

		if( !m_bActive ){ return; }  //非激活状态则返回

		switch(m_FingerType)
		{
		case (int)FingerType.CLICK: updateClick(); break;
		default :updateMove_Zoom();break;
		}
	}

	//处理单击
	void updateClick() {
		float tmpY = _Image.rect.y;
		m_iCount++;

		// Tap timeline: frames 1–9 step y by speed, 10–11 snap back to the start, 12–21 step
		// again, 22–23 snap back, 24–144 hold still, and after 144 the tap goes inactive with the
		// image still enabled.
		if( m_iCount<10 )
		{
			tmpY += m_Speed.y;
		}else if( m_iCount <12 )
		{
			tmpY = m_Vector2Start.y;
		}else if( m_iCount <22 )
		{
			tmpY += m_Speed.y;
		}else if( m_iCount <24 )
		{
			tmpY = m_Vector2Start.y;
		}else if( m_iCount > 144 )
		{
			m_bActive = false;
		}
		_Image.setY( tmpY );
	}

	//处理移动缩放
	void updateMove_Zoom() {
		Vector2 tmpCenter = new Vector2( _Image.positionAndSize.x, _Image.positionAndSize.y);

		//update postion x
		if( tmpCenter.x - m_Speed.x > m_Vector2End.x ){
			tmpCenter.x = tmpCenter.x - m_Speed.x;
		}else if( tmpCenter.x + m_Speed.x < m_Vector2End.x )
		{
			tmpCenter.x = tmpCenter.x +m_Speed.x;
		}else{
			tmpCenter.x = m_Vector2End.x;
		}

		//up position y
		if( tmpCenter.y - m_Speed.y > m_Vector2End.y ){
			tmpCenter.y = tmpCenter.y - m_Speed.y;
		}else if(tmpCenter.y + m_Speed.y < m_Vector2End.y )
		{
			tmpCenter.y = tmpCenter.y + m_Speed.y;
		}else
		{
			tmpCenter.y = m_Vector2End.y;
		}

		_Image.setPosition ( tmpCenter);

		//update rotation
		float tmpRotation = _Image.rotation;

		// The stored rotation is 0–360, so it is mapped to -180..180 to compare with the signed
		// targets, and negatives are written back with +360.
		if( tmpRotation > 180)
		{
			tmpRotation = tmpRotation - 360;
		}

		bool flagRotation = false;

		// The rotation keeps stepping until it reaches or passes the target, and the sign of the
		// speed gives the direction.
		if( m_fRotationSpeed > 0 )
		{
			if( tmpRotation < m_fRotationEnd )
			{
				tmpRotation += m_fRotationSpeed;

				if( tmpRotation < 0 )
				{
					_Image.setRotation( tmpRotation +360 );
				}else{
					_Image.setRotation( tmpRotation );
				}
				
			}else
			{
				flagRotation = true;
			}
		}else if ( m_fRotationSpeed < 0 )
		{
			if( tmpRotation > m_fRotationEnd )
			{
				tmpRotation += m_fRotationSpeed;

				if( tmpRotation < 0 )
				{
					_Image.setRotation( tmpRotation +360 );
				}else{
					_Image.setRotation( tmpRotation );
				}
				
			}else
			{
				flagRotation = true;
			}
		}else
		{
			// A zero rotation speed counts as done; the scalar setSpeed leaves any earlier
			// rotation speed unchanged.
			flagRotation = true;
		}

		// Exact equality works because each axis snaps onto the end value.
		if( (tmpCenter == m_Vector2End) && flagRotation)
		{
			//关闭
			m_bActive = false;
			_Image.setEnabled( false);
		}
	}

	/******************************************
	Externed Methods
	*******************************************/
	//设置开始移动矢量
	public void setVector2_Start ( Vector2 vec, float rotation = 0) {
		// The centre point is converted to top-left using the image's current width and height.
		m_Vector2Start.x = vec.x - _Image.rect.width / 2;
		m_Vector2Start.y = vec.y - _Image.rect.height / 2;

		_Image.setPosition ( m_Vector2Start);

		if( rotation < 0 )
		{
			_Image.setRotation ( rotation + 360);
		}else
		{
			_Image.setRotation (rotation);
		}
		// The signed angle is kept for adjuseSpeed even when the image received the +360 form.
		m_fRotationStart = rotation;
	}

	//设置终止矢量
	public void setVector2_End ( Vector2 vec, float rotation = 0) {
		m_Vector2End.x = vec.x - _Image.rect.width / 2;
		m_Vector2End.y = vec.y - _Image.rect.height / 2;

		// The end angle is only stored here; updateMove_Zoom turns the image toward it.
		m_fRotationEnd = rotation;
	}
	//获得开始矢量
	public Vector2 getVector2_Start(){
		return m_Vector2Start;
	}
	
	//获得终止矢量
	public Vector2 getVector2_End() {
		return m_Vector2End;
	}

	//设置图层动作
	public void setFingerType(int type){
		m_FingerType = type;
	}

	//非激活状态为False　激活状态为Ture
	public bool getActive(){
		return m_bActive;
	}

	//设置速度vector
	public void setSpeed( float speed) {
		m_Speed.x = speed;
		m_Speed.y = speed;
	}

	public void setSpeed( Vector2 vecSpeed, float rotationSpeed = 0) {
		m_Speed.x = vecSpeed.x;
		m_Speed.y = vecSpeed.y;
		m_fRotationSpeed = rotationSpeed;
	}

	/// <summary>
	/// Starts the action.
	/// </summary>
	/// <returns>The action.</returns>
	public void StartAction (){
		//启动Field
		_Image.setEnabled (true);
		// Resets the tap frame counter so the tap timeline starts from frame 1.
		m_bActive = true;
		m_iCount = 0;
	}

	/// <summary>
	/// Stops the action.
	/// </summary>
	/// <returns>The action.</returns>
	public void StopAction (){
		//关闭可视功能
		_Image.setEnabled (false);
		//停止动作
		m_bActive = false;
		// The rotation is reset so a later move starts from the angle given in setVector2_Start.
		_Image.setRotation(0);
		m_iCount = 0;
	}

	/// <summary>
	/// Adjuses the speed.
	/// </summary>
	/// <returns>The speed.</returns>
	public void adjuseSpeed(){

		float counts = 50;

		Vector2 vecSpeed = new Vector2(0, 0);
		// Position speeds are absolute because updateMove_Zoom picks direction by comparison;
		// start x 100 and end 70 give 0.6 px/frame.
		vecSpeed.x = Mathf.Abs((m_Vector2End.x - m_Vector2Start.x)/counts);
		vecSpeed.y = Mathf.Abs((m_Vector2End.y - m_Vector2Start.y)/counts);

		// The rotation speed keeps its sign to give direction; 10 to -10 gives -0.4 per frame.
		float rotationSpeed = (m_fRotationEnd -m_fRotationStart)/counts;

		setSpeed( vecSpeed, rotationSpeed);
	}

	/// <summary>
	/// Sets the image.
	/// </summary>
	/// <returns>The image.</returns>
	public void setImage( int index ){

		// A repeated index skips reloading, and an index outside 0–2 is recorded without changing
		// the texture.
		if( m_iTypeImage == index ) return;

		if( index == 0)
		{
			_Image.image = Code_Tools.getTexture(STRING_HAND);
		}else if( index == 1)
		{
			_Image.image = Code_Tools.getTexture(STRING_THUMB);
		}else if( index == 2)
		{
			_Image.image = Code_Tools.getTexture(STRING_FORE);
		}

		m_iTypeImage = index;
	}
}
