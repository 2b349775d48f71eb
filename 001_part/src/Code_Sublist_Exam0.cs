/*
 * Builds the exam level grid, a scroll view of cells where cell 0 is the written exam and the
 * others are numbered levels. Each cell holds one button and at least three images. Awake collects
 * the cells and their buttons, and Start lays them out three per row and draws their numbers.
 * enableLayer later turns the player's pass flags into m_iLevelPass and calls updateStates to mark
 * each cell passed, open or locked. OnButton maps the clicked button back to its cell index and,
 * from that index, opens the written exam, a parking item or a road item.
 */
using UnityEngine;
using iGUI;

public class Code_Sublist_Exam0: MonoBehaviour {
    public iGUIContainer _Container;
    public iGUIImage _Image_Window;	
    public iGUIButton _Button_Return;	
    public iGUIScrollView _ScrollView;
	
	public iGUILabel m_PlayerInfo_Lable_Name;
	public iGUIButton m_PlayerInfo_Button_Head;
	public iGUIButton m_PlayerInfo_Button_iCard;
	public iGUIImage _Image_PlayerInfo_Back;
	public iGUIImage _Image_PlayerInfo_Front;

     /// <summary>
     /// Awake replaces this with the containers found under the scroll view, so the scene decides
     /// its length.
     /// </summary>
     private iGUIContainer[] m_ContainerLevels = new iGUIContainer[24];
     private iGUIButton[] m_ButtonLevels = new iGUIButton[24];
	
	bool m_bInit = true;
	static string STRING_PASS = "SiteList_Exam/Pass";
	static string STRING_ERROR= "SiteList_Exam/Disable";
	
	static string STRING_NUMBER_ORANGE = "Number/NumberOrange/numberorange";
	static string STRING_NUMBER_GREEN= "Number/NumberBlue/numberblue";

	/// <summary>
	/// Per-level state read by setButtonState: 1 means passed, 0 open, 2 locked.
	/// </summary>
	int[] m_iLevelPass = new int[23];
	
	private static Code_Sublist_Exam0 instance;
	
	private PlayerData m_PlayerData;
	
	public static Code_Sublist_Exam0 getInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		Code_Tools.setImage(_Image_Window,"Common/window_narrow_middle");
		Code_Tools.setImage(_Button_Return,"Common/return_orange","Common/return_blue");
		Code_Tools.setImage(_Image_PlayerInfo_Back,"Common/player_image_back");
		Code_Tools.setImage(_Image_PlayerInfo_Front,"Common/player_image_front");
		// The order of this array is the cell index used by every other method here.
		m_ContainerLevels = _ScrollView.GetComponentsInChildren<iGUIContainer>();
		Debug.Log("childerns.number = " + m_ContainerLevels.Length);
		
		for(int i = 0 ;i < m_ContainerLevels.Length; ++i)
		{
			// Each cell's button; OnButton finds a clicked button's cell index by searching this
			// array.
			m_ButtonLevels[i] = m_ContainerLevels[i].GetComponentInChildren<iGUIButton>();
			Code_Tools.setImage(m_ButtonLevels[i],"Written/cleck_normal","Written/cleck_pushed");
		}
	}
	
	void Start ()
	{
		Camera camera = GameObject.FindGameObjectWithTag("MainCamera").camera; 
		// Scales the whole container from a 480 by 320 layout to the camera's pixel size.
		_Container.setScale(new Vector2(camera.pixelWidth / 480 , camera.pixelHeight / 320));
		
		for(int i = 0 ;i < m_ContainerLevels.Length;++i)
		{
			// Three cells per row, so i = 7 gives column 1 and row 2.
			int nColumn = i % 3;
			int nRow = i / 3 ;
			
			Rect rect = m_ContainerLevels[i].positionAndSize;
			// Positions are fractions, x = 0.20 + column × 0.40 and y = 0.02 + row × 0.13, so cell
			// 7 lands at x 0.60, y 0.28.
			rect.x = 20 * 0.01f + nColumn * 40 * 0.01f ;
			
			rect.y = 2 * 0.01f + nRow * 13 * 0.01f;
			m_ContainerLevels[i].setPositionAndSize(rect);
			// Cell 0 gets the written icon; every other cell shows its index as digits.
			if (i == 0)
			{
				setWritten();	
			}
			else
			{
				setNumber(i);
			}
		}
	}
	
	public void enableLayer()
	{ 
		_ScrollView.setScrollPosition(new Vector2(0.0f,0.0f));
		iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.SubjectList_Exam);
		m_PlayerData = PlayerSave.getInstance().getPlayerData();
		
		m_PlayerInfo_Lable_Name.label.text = m_PlayerData.nName;
		Code_Tools.setImage(m_PlayerInfo_Button_Head,m_PlayerData.nImage,m_PlayerData.nImage);		
		// Counts the unpassed levels seen so far, because only the first two of them stay open.
		int nErrorNumber =0;
		
		// Example: flags passed, failed, failed, failed give states 1, 0, 0, 2, and every later
		// unpassed level is also 2; with no level passed, levels 0 and 1 are open and the rest
		// locked.
		for(int i = 0;i < m_iLevelPass.Length;++i)
		{
			if (m_PlayerData.nLevelPass[i])
			{
				m_iLevelPass[i] = 1;
			}
			else
			{
				if (nErrorNumber < 2 )
				{
					++nErrorNumber;
					m_iLevelPass[i] = 0;
				}
				else
				{
					m_iLevelPass[i] = 2;
				}
				
			}
		}

		// Must come after m_iLevelPass is filled, because updateStates reads it.
		updateStates();
		
	}
	
	/// <summary>
	/// The written cell's third image is its pass mark, shown only when the written stage is
	/// passed; this cell is never made passive.
	/// </summary>
	private void updateWritten()
	{
		iGUIImage[] images = m_ContainerLevels[0].GetComponentsInChildren<iGUIImage>();
		iGUIImage image = images[2];
		if(m_PlayerData.nInfoWritten.nPass)
		{
			Code_Tools.setImage(image,STRING_PASS);
			image.setPositionAndSize(new Rect(0.6f,0.8f,0.8f,0.5f));
			image.setEnabled(true);
			image.rotation = 0.0f;
		}
		else
		{
			image.setEnabled(false);
		}
		m_ContainerLevels[0].passive = false;
	}
	
	public void updateStates()
	{
		updateWritten();
		
		// Cell i reads m_iLevelPass[i - 1] because cell 0 is the written exam with its own state,
		// so cell 1 shows level 0.
		for(int i = 1;i < m_ContainerLevels.Length;++i)
		{
			iGUIImage[] images = m_ContainerLevels[i].GetComponentsInChildren<iGUIImage>();
			iGUIImage image = images[2];		
			setButtonState(m_ContainerLevels[i],image,m_iLevelPass[i - 1] );
			
		}
	}
	
	/// <summary>
	/// State 1 shows the pass mark, state 2 shows the disabled mark and makes image and cell
	/// passive, and any other value hides the image and leaves the cell active.
	/// </summary>
	public void setButtonState(iGUIContainer container,iGUIImage image,int state)
	{
		if( 1 == state)
		{
			Code_Tools.setImage(image,STRING_PASS);
			image.setPositionAndSize(new Rect(0.6f,0.8f,0.8f,0.5f));
			image.setEnabled(true);
			image.rotation = 0.0f;
			image.ignoreClicks = true;
			image.passive = false;
			container.passive = false;
		} 
		else if( 2 == state)
		{
			Code_Tools.setImage(image,STRING_ERROR);
			image.setPositionAndSize(new Rect(0.5f,0.5f,0.8f,0.8f));
			image.setEnabled(true);
			image.rotation = 0.0f;
			image.ignoreClicks = false;
			image.passive = true;
			container.passive = true;
		}
		else
		{
			image.passive = false;
			container.passive = false;
			image.setEnabled(false);
		}
	}
	public void OnButton(iGUIButton caller){
		if (caller.Equals(_Button_Return))
		{
			OnReturn(caller);
			return ;
		}
		else if(caller.Equals(m_PlayerInfo_Button_Head))
		{
			ProcessControl.PopSceneButton(caller,(int)EnumScene.PlayerInfo);
			return ;
		}
		// If the caller matches no level button, nIndex stays 0 and the written exam opens.
		int nIndex = 0;
		for(int i = 0;i < m_ButtonLevels.Length;++i)
		{
			if (caller.Equals(m_ButtonLevels[i]))
			{
				nIndex = i;
				break;
			}
		}

		GameConfig.nIsExam = true;
		// Index 0 is the written exam, 1 to 9 are parking items and 10 and up are road items, so
		// cell 12 gives road index 2.
		if (0 == nIndex)
		{
			GameConfig.nWrittenType = (int)WrittenType.Written_Exam;
			Code_Tools.LoadLevel(SceneName.nWrittrnScene_Exam);
		}
		else if ( nIndex < 10)
		{
			GameConfig.nIsRoad = false;
			// Cells 1 to 9 map to parking index 0 to 8, except that Reverse (8) is sent to CakeRoad
			// (9), so Reverse is never used here.
			GameConfig.nParkingIndex = nIndex -1 ; 
			if (GameConfig.nParkingIndex == (int)ParkingType.Reverse)
			{
				GameConfig.nParkingIndex = (int)ParkingType.CakeRoad;
			}
			ProcessControl.PopSceneButton(caller,(int)EnumScene.Explain);
		}
		else
		{
			GameConfig.nIsRoad = true;
			GameConfig.nRoadIndex = nIndex - 10;
			ProcessControl.PopSceneButton(caller,(int)EnumScene.Explain);
		}

	}

	/// <summary>
	/// Indices 1 to 9 use one centred digit; from 10 up, the tens and units digits go to the first
	/// and second image, so 14 draws 1 and 4.
	/// </summary>
	private void setNumber(int index)
    {
		iGUIImage[] images = m_ContainerLevels[index].GetComponentsInChildren<iGUIImage>();
		if(index <= 9)
		{
			Code_Tools.setImage(images[0],STRING_NUMBER_GREEN + index);
			images[0].setPositionAndSize(new Rect(0.5f,0.5f,0.4f,0.8f));
			images[1].setEnabled(false);
		}
		else
		{
			Code_Tools.setImage(images[0],STRING_NUMBER_GREEN + index/10);
			Code_Tools.setImage(images[1],STRING_NUMBER_GREEN + index%10);
			images[0].setEnabled(true);
			images[1].setEnabled(true);
			images[0].setPositionAndSize(new Rect(0.25f,0.5f,0.37f,0.8f));
			images[1].setPositionAndSize(new Rect(0.75f,0.5f,0.37f,0.8f));
		}
	}
	
	
private void setWritten()
{
	iGUIImage[] images = m_ContainerLevels[0].GetComponentsInChildren<iGUIImage>();
	Code_Tools.setImage(images[0],"PlayerInfo/written");
	images[0].setPositionAndSize(new Rect(0.5f,0.5f,0.6f,0.6f));
	images[0].setEnabled(true);
	images[1].setEnabled(false);
	// The third image, used as the pass mark, is set to ignore clicks.
	images[2].ignoreClicks = true;
}	
	private void OnReturn(iGUIButton caller){
		ProcessControl.PushSceneButton(caller,(int)EnumScene.SubjectList_Exam);
	}
}
