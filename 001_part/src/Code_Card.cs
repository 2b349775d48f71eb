/*
 * Fills the player card from the current PlayerData (head image, name, sex label, year.month date)
 * and, in Start, scales its container from an 854x480 layout to the camera's pixel size.
 */
using UnityEngine;
using iGUI;

public class Code_Card : MonoBehaviour 
{
	public iGUIContainer _Container;

	public iGUIImage _Image_Head;
	public iGUILabel _Lable_Name;
	public iGUILabel _Lable_Sex;
	public iGUILabel _Lable_Date;
	public iGUIImage _Image_LagreCard; // 大名片

	private static Code_Card instance;

	public static Code_Card getInstance
	{
		get {return instance;}
	}


	// Use this for initialization
	void Awake () 
	{
		instance = this;

		Code_Tools.setImage (_Image_LagreCard, "Card/Card_Large");
	}

	void Start()
	{
		Camera camera = GameObject.FindGameObjectWithTag ("MainCamera").camera;
		
		if (!camera)
			return;
		
		Vector2 screenSize = new Vector2 (camera.pixelWidth, camera.pixelHeight);
		
		// Scale is per axis against 854x480, so a 1708x960 camera gives (2, 2).
		_Container.setScale (new Vector2 (screenSize.x / 854.0f, screenSize.y / 480.0f));
	}

	public void EnableLayer()
	{
		PlayerData playerData = PlayerSave.getInstance ().getPlayerData ();

		Code_Tools.setImage (_Image_Head, playerData.nImage);
		_Lable_Name.label.text = playerData.nName;

		// An nSex of 1 picks the male label, and any other value picks the female one.
		if (playerData.nSex == 1)
			_Lable_Sex.label.text = "男";
		else
			_Lable_Sex.label.text = "女";

		System.DateTime lastTime = playerData.nCardDate;
	
		lastTime = System.DateTime.Now;

		int year = lastTime.Year;
		int month = lastTime.Month;

		string date = System.Convert.ToString (year) + ".";

		// Months under 10 get a leading zero, so month 3 yields ".03".
		if (month < 10) 
		{
			date = date +"0"+ System.Convert.ToString(month);
		}
		else
		{
			date +=  System.Convert.ToString(month);
		}

		_Lable_Date.label.text = date;
	}
}
