using UnityEngine;

/// <summary>
/// Car stage.
/// </summary>
public enum CARDIRECTION
{
	FORWARD,
	BACK,
	WAIT
}

/// <summary>
/// Level Stage.
/// </summary>
public enum   LevelStage
{
	/// <summary>
	/// Stages are compared by order, START=0 through BACKSTART=9; DEFAULT is pinned to 10.
	/// </summary>
	START = 0,//init 
	INTOGARAGEONE,  //Entering the garage move out
	FORWARDONE,
	BACKONE,
	FORWARDTWO,
	BACKTWO,
	OUTGARAGEONE, //go to parking garage
	INTOGARAGETWO,
	OUTGARAGETWO,
	BACKSTART,  //back to begin
	DEFAULT = 10
};


/// <summary>
///开始初始化界面状态
/// </summary>
public enum INITSTATE
{
	PAD,
	PHONE
}

/// <summary>
/// 舵角道路上方标志红绿灯状态
/// </summary>
public enum LIGHTSTATE
{
	GREEN,
	RED
}


public enum STATE
{ UP, 
 DOWN, 
 NULL
}

public enum SIDEBEARINGSTATE
{	
	START,
	INTO,	
	OUTEND
}

public enum SHIZILUSTATE
{
	ZUOZHUAN,
	ZHIXING
}


public enum PASSTYPE
{

	TURNLEFT,  //turn left
	TURNTIGHT,   //turn right

	GOSTRAIGHT //go straight
}

public enum DIRECTION
{
	UP,
	DOWN,
	LEFT,
	RIGHT
}

/// <summary>
/// Ordinal values R=0 to FIVE=5 are not the target indices GearControl sends, which run one higher.
/// </summary>
public enum GearState
{
	R,
	ONE,
	TWO,
	THREE,
	FOUR,
	FIVE,
	NULLGEAR,
	NULLLEFT,
	NULLRIGHT
}
