using UnityEngine;

/// <summary>
/// The level's referee on GUI_Game: the judges report a foul (OnCrash) or a pass (OnLevelUP), and
/// the first report ends the run; the result and the cockpit's warnings are logged. An exam pass
/// is saved to the current player.
/// </summary>
public class MainControl : MonoBehaviour
{
	public bool isPass;
	public bool isOver;
	public string message;

	/// <summary>
	/// Codes of 100 and up are the common fouls, lower ones the exercise's own.
	/// </summary>
	public void OnCrash(int code)
	{
		if(isOver)
			return;
		isOver	= true;
		message	= code >= 100 ? LanguageText.curFailMessage(true, code - 100) : LanguageText.curFailMessage(false, code);
		Debug.Log("Fail " + code + ": " + message);
	}

	public void OnLevelUP()
	{
		if(isOver)
			return;
		isOver	= true;
		isPass	= true;
		// The exam grid's cell for this level shows nLevelPass[cell - 1]: site cells 1-9 are
		// parking indexes 0-7 and 9, road cells 10-23 road indexes 0-13; reverse parking has none.
		if(GameConfig.nIsExam && (GameConfig.nIsRoad || GameConfig.nParkingIndex != (int)ParkingType.Reverse))
		{
			PlayerData player = PlayerSave.getInstance().getPlayerData();
			player.nLevelPass[GameConfig.nIsRoad ? GameConfig.nRoadIndex + 9 : (GameConfig.nParkingIndex == (int)ParkingType.CakeRoad ? 8 : GameConfig.nParkingIndex)] = true;
			PlayerSave.getInstance().alterPlayer(player);
		}
		Debug.Log("Pass");
	}

	public void DemoFinish()
	{
		isOver	= true;
		message	= LangaugeClass.getInstance().m_Tip_RoadText[1];
		Debug.Log("Demo finished: " + message);
	}

	public void OnGameWarn(int n)
	{
		Debug.Log("Warning " + n + ": " + LanguageText.curWarnMessage(n));
	}

	/// <summary>
	/// A restart starts a new run when c puts the car back.
	/// </summary>
	public void GameReStart()
	{
		isOver	= false;
		isPass	= false;
		message	= null;
	}
}
