/// <summary>
/// The scenes the game loads; the level and demo lists follow ParkingType and RoadingType.
/// </summary>
public class SceneName
{
	/// <summary>
	/// Code_Tools.LoadLevel passes these names unchanged to Application.LoadLevel, so each must
	/// match a scene name in the build.
	/// </summary>
	public const string nMainScene			= "MainScene";
	public const string nWrittrnScene		= "WrittenScene";
	public const string nWrittrnScene_Exam	= "WrittenScene_Exam";
	public const string nStudy				= "Study";
	public const string nLevelScene			= "LevelScene";
	public const string nGameScene			= "GameScene";
	
	/// <summary>
	/// Ten exercise scenes; the demo list below keeps the same order, so one index picks the same
	/// exercise in both lists.
	/// </summary>
	public static string[] nParkingLevelName	= {"Site_QuarterTurn", "Site_S_Type", "Site_RoughRoad", "Site_RampStart", "Site_Bridge",
												   "Site_Meters", "Site_LimitWide", "Site_Side", "Site_Reverse", "Site_CakeRoad"};
	public static string[] nParkingDemoName		= {"Demo_QuarterTurn", "Demo_S_Type", "Demo_RoughRoad", "Demo_RampStart", "Demo_Bridge",
												   "Demo_Meters", "Demo_LimitWide", "Demo_Side", "Demo_Reverse", "Demo_CakeRoad"};
	/// <summary>
	/// Fourteen road scenes, with the road demo list in the same order; MainControl records an exam
	/// pass of road index i in nLevelPass[i + 9], so index 13 lands in nLevelPass[22].
	/// </summary>
	public static string[] nRoadLevelName		= {"Road_T_TurnLeft", "Road_T_TurnRight", "Road_Cross_Straight", "Road_Cross_Left", "Road_Road_90",
												   "Road_Road_0", "Road_Parking_45", "Road_Parking_0", "Road_Parking_90", "Road_Overtake",
												   "Road_Turn_Wide", "Road_Turn_Narrow", "Road_Turn_By_Left", "Road_Turn_By_Right"};
	public static string[] nRoadDemoName		= {"RoadDemo_T_TurnLeft", "RoadDemo_T_TurnRight", "RoadDemo_Cross_Straight", "RoadDemo_Cross_Left", "RoadDemo_Road_90",
												   "RoadDemo_Road_0", "RoadDemo_Parking_45", "RoadDemo_Parking_0", "RoadDemo_Parking_90", "RoadDemo_Overtake",
												   "RoadDemo_Turn_Wide", "RoadDemo_Turn_Narrow", "RoadDemo_Turn_By_Left", "RoadDemo_Turn_By_Right"};
}
