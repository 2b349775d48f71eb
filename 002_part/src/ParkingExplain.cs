using UnityEngine;

/// <summary>
/// The explanation window of a level or demo (iGUICode_ReverseParkingDemo's container_explain):
/// shown when the scene starts unless the user chose not to see it again; Continue starts the run.
/// In a demo it shows the demo's tips (ParkingDemoObject).
/// </summary>
public class ParkingExplain : MonoBehaviour
{
	private static ParkingExplain instance;
	private static bool m_bNotShow = false;
	// A demo of another kind than the exercise, which shows the road tips.
	public bool m_bDemoOther = false;

	void Awake()
	{
		instance = this;
	}

	public static ParkingExplain getInstance()
	{
		return instance;
	}

	void Start()
	{
		if(ParkingDemoObject.getInstance())
			ParkingDemoObject.getInstance().showTip(0);
		else
			Show();
	}

	/// <summary>
	/// The window, or straight on when the user chose not to see it again.
	/// </summary>
	public void Show()
	{
		if(!m_bNotShow)
			iGUICode_ReverseParkingDemo.getInstance().container_explain.setEnabled(true);
		else
			OnContinue();
	}

	public void OnContinue()
	{
		iGUICode_ReverseParkingDemo.getInstance().container_explain.setEnabled(false);
		if(ParkingDemoObject.getInstance())
			ParkingDemoObject.getInstance().startRun();
	}

	public void OnNotShow()
	{
		m_bNotShow = true;
		OnContinue();
	}

	/// <summary>
	/// A new run: time goes on, the referee takes nothing more of this run, and the car goes back to
	/// its start once it stands (c), where the referee and the judge begin the new run.
	/// </summary>
	public void Restart()
	{
		Time.timeScale = 1;
		iGUICode_ReverseParkingDemo.getInstance().button_menu.passive = false;
		((MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl))).isOver = true;
		((c)GameObject.Find("c").GetComponent(typeof(c))).RestartGame();
		if(ParkingDemoObject.getInstance())
			ParkingDemoObject.getInstance().Restart();
	}
}
