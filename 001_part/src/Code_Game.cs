/*
 * Declares the shared data shapes of a driving-exam game with no logic of its own. CarData groups
 * float control inputs with an int gear. PlayerDataKeys holds string constants named as saved-data
 * keys, and RandomInfo, ExamInfo and GameData group site random-test, exam-result and settings
 * values. The enums name gears, game states, modes, teaching steps, test items, scenes, card
 * status and touch input kinds.
 */
using UnityEngine;
using System.Xml.Serialization;

//车辆数据
struct CarData
{
	public float nBrake;
	public float nCluth;
	public float nWheel;
	public float nHadeBrake;
	public float nPower;
	public int  nGear;
}

public struct PlayerDataKeys
{
    public const string Key_File = "file";
    public const string Key_Name = "name";
    public const string Key_Country = "country";
    public const string Key_Image = "image";
    public const string Key_EMail = "email";
    public const string Key_Card = "card";
    public const string Key_Sex = "sex";
    public const string Key_Blog = "blog";
    public const string Key_BirthDay = "birthDay";
    public const string Key_Sound = "sound";
    public const string Key_Music = "music" ;
    public const string Key_Manual = "manual" ;
    public const string Key_PassExam = "pass_all";
    public const string Key_PassWritten = "pass_written";
    public const string Key_PassSite = "pass_site";
    public const string Key_PassRoad = "pass_road";
    public const string Key_WrittenScore = "written_score";
    public const string Key_WrittenLife = "written_life";
    public const string Key_SiteScore = "site_score";
    public const string Key_SiteLife = "site_life";
    public const string Key_RoadScore = "road_score";
    public const string Key_RoadLife = "road_life";
    public const string Key_SiteRandom = "site_random" ; 
	/// <summary>
	/// The numbered suffixes 0 to 2 on these value and pass keys mirror the nValue0–2 and nPass0–2
	/// fields of RandomInfo.
	/// </summary>
	public const string Key_SiteRandm_Value0 = "site_random_value0" ;
	public const string Key_SiteRandm_Value1 = "site_random_value1";
	public const string Key_SiteRandm_Value2 = "site_random_value2";
	public const string Key_SiteRandm_Pass0 = "site_random_pass0";
	public const string Key_SiteRandm_Pass1 = "site_random_pass1";
	public const string Key_SiteRandm_Pass2 = "site_random_pass2";
	public const string Key_ExamBest = "exam_best";
	public const string Key_CardDate = "card_date";
	public const string Key_Level = "level";
}

/// <summary>
/// Holds three int values, each paired with a bool pass flag at the same index, plus the nRandom
/// flag.
/// </summary>
public struct RandomInfo
{
	public bool nRandom  ; 
	public int nValue0 ; 
	public int nValue1 ; 
	public int nValue2 ; 
	public bool nPass0 ; 
	public bool nPass1 ; 
	public bool nPass2 ;
}

public struct ExamInfo
{
	public bool nPass ; 
	public int nScore ; 
	public int nLife ;
}

public struct GameData
{ 
	public bool nSound ;
	public bool nMusic ; 
	public bool nManual ;
	public string nFile  ;
}

/// <summary>
/// The first seven members follow Gear's order, so their underlying ints match: GEAR_R=0,
/// neutral=1, GEAR_1=2 up to GEAR_5=6. A cast between the two enums therefore keeps the gear, while
/// GEAR_LEFT=7 and GEAR_RIGHT=8 have no Gear counterpart.
/// </summary>
enum NextGear
{
	GEAR_R,
	GEAR_NULL,
	GEAR_1,
	GEAR_2,
	GEAR_3,
	GEAR_4,
	GEAR_5,
	GEAR_LEFT,
	GEAR_RIGHT,
}

enum Gear
{
	GEAR_R,
	NULLGEAR,
	GEAR_1,
	GEAR_2,
	GEAR_3,
	GEAR_4,
	GEAR_5,
}

enum GameState
{
	Waiting ,
	Playing ,
	LevelUp ,
	GamePause ,
	TimeOut , 
	Crash ,
	OtherOver , 
	GameOver
}

enum GameMode{
	Sduty ,
	Game ,
	Demo
}

enum TeachStep{
	Readly,
	TurnWheel,
	ForwardGear,
	ForwardMove,
	Stop,
	FallBack,
	TurnView,
	ScaleView
}

enum TeachInCar{
	Readly,
	TurnView,
	TouchMirror,
	TurnMirror,
	BackToInCar
}

enum ParkingType
{
	QuarterTurn,
	S_Type,
	RoughRoad,
	RampStart,
	Bridge,
	Meters,
	LimitWide,
	Side,
	Reverse,
	CakeRoad,
	/// <summary>
	/// As the last member, ParkingNum equals 10, the count of the items above it, so it can size
	/// arrays or bound loops over them.
	/// </summary>
	ParkingNum,
}

enum Language
{
	Chinese,
	English
}

enum EnumWeibo
{
	Weibo_No,
	Weibo_Sina,
	Weibo_Tencent
}

enum FingerType
{
	/// <summary>
	/// NULL is 0, the value an unassigned FingerType field or default(FingerType) holds.
	/// </summary>
	NULL,
	MOVE,
	ZOOM,
	CLICK
}

enum RepeatType
{
	NULL,
	TRIP,
	REPEAT
}

enum WrittenType{
	Written_Chapter,
	Written_Sequence,
	Written_Random,
	Written_Error,
	Written_Fav,	
	Written_Detection,
	Written_Exam
}

enum RoadingType
{
	T_TurnLeft, 
	T_TurnRight,
	Cross_Straight,
	Cross_Left,
	Road_90,
	Road_0,
	Parking_45 , 
	Parking_0,
	Parking_90,
	Overtake,
	Turn_Wide,
	Turn_Narrow,
	Turn_By_Left,
	Turn_By_Right,
	/// <summary>
	/// RoadingNum equals 14, the number of road items listed before it.
	/// </summary>
	RoadingNum
}

enum ClickType
{
	MIRROR_LEFT,
	MIRROR_RIGHT,
	MIRROR_LEFT_OUT,
	MIRROR_RIGHT_OUT
}

enum EnumScene 
{
	/// <summary>
	/// NullScene is 0, so an EnumScene that was never set reads as NullScene.
	/// </summary>
	NullScene ,
	LogoScene ,
	MainScene , 
	OptionScene ,
	ModeScene_Prat ,
	ModeScene_Exam ,
	SubjectList_Prat , 
	SubjectList_Exam ,
	SitesList_Prat ,
	SitesList_Exam ,
	WrittenListScene ,
	CreateSelfScene ,
	PlayerInfo ,
	WrittenChapter ,
	RoadList_Prat ,
	Explain ,
	PupUp_0 ,
	PupUp_1
}

enum EnumCard
{
    Card_NO, 
    Card_HAS,
    Card_Re
}
