using UnityEngine;

/// <summary>
/// The current choices the menu screens hand on to each other and to the scenes they load.
/// </summary>
public class GameConfig
{
	// 0 Chinese, 1 English (Language), from the system language.
	public static int	nLanguage				= Application.systemLanguage == SystemLanguage.Chinese ? (int)Language.Chinese : (int)Language.English;
	// WrittenType
	public static int	nWrittenType			= 0;
	public static int	nWrittenChapterIndex	= 0;
	// The chapters Resources/TopicBank/chapterN holds.
	public static int	nWrittenChapterNum		= 4;
	// GameMode: 0 lesson, 1 level, 2 demo
	public static int	nGameMode				= 0;
	public static bool	nIsExam					= false;
	public static bool	nIsRoad					= false;
	// ParkingType
	public static int	nParkingIndex			= 0;
	// RoadingType
	public static int	nRoadIndex				= 0;
}
