/*
 * Shows player profiles as a four-slot carousel: slot 0 holds the previous player, slot 1 the
 * current one, slot 2 the next and slot 3 the one after, on layers 2, 3, 2, 1. Start records the
 * original slot geometry, and InitPlayer restores it, reloads the names and fills the slots around
 * PlayerSave.playerIndex. A button click starts a 30-frame slide that Update drives. When the
 * slide ends, the container array is rotated so index k again means slot k, and m_CurIndexArray
 * moves by one.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class Code_PlayerList : MonoBehaviour
{
	public iGUIContainer popup_player0_container;  // 弹出框0容器
	
	public iGUIContainer popup_player1_container; // 弹出框1容器

	public iGUIContainer popup_player2_container; // 弹出框2容器

	public iGUIContainer popup_player3_container; // 弹出框3容器

	public iGUIButton button_prev; 
	public iGUIButton button_next; 
	public iGUIButton _Button_Sure; // 确定按钮
	public iGUIButton _Button_CreateNew; // 新建
	
	public iGUIImage _Image_Window;
	public iGUIImage _Image_Title;

	private const int m_Steps = 30;

	// 容器信息
	private struct Info
	{
		public Rect nRect;
		public Vector2 nScale;
	};

	private static Code_PlayerList instance; 

	/// <summary>
	/// Holds player names only, by save index; images are fetched again from PlayerSave using the
	/// same index.
	/// </summary>
	private ArrayList playerArray = new ArrayList(); // 数组
	/// <summary>
	/// Index of the player in slot 1; slots 0, 2 and 3 show this index -1, +1 and +2.
	/// </summary>
	public int m_CurIndexArray = 0;  // 数组下标
	/// <summary>
	/// Reordered after each slide, so m_Containers[k] is whichever container currently sits in slot
	/// k.
	/// </summary>
	private iGUIContainer[] m_Containers = new iGUIContainer[4];  // 容器数组
	/// <summary>
	/// m_Infos is the current slot geometry used as slide targets; m_InfosBak is the layout
	/// captured in Start and restored by InitPlayer.
	/// </summary>
	private Info[] m_Infos = new Info[4];
	private Info[] m_InfosBak = new Info[4];
	/// <summary>
	/// Per-frame deltas packed as x = x position, y = scale x, z = scale y.
	/// </summary>
	private Vector3[] m_StepSize = new Vector3[4];

	/// <summary>
	/// +1 while next() slides (index falls), -1 while prev() slides (index rises), 0 when idle.
	/// </summary>
	private int m_NextStep = 0;	
	/// <summary>
	/// Stays set from the click until the slide finishes, so next and prev ignore clicks in
	/// between.
	/// </summary>
	private bool m_Action = false;	

	private int m_CurSteps = 0;	
	
	public static Code_PlayerList getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;

		//改变皮肤
		iGUIContainer[] parentViews = { popup_player0_container, popup_player1_container, popup_player2_container, popup_player3_container};
		for (int j = 0; j < parentViews.Length; ++j)
		{
			//绘制背景图片
			iGUIImage[] images = parentViews[j].GetComponentsInChildren<iGUIImage> ();
			for (int i = 0; i < images.Length; ++i)
			{
				if (images[i].name.Equals("2-Image"))
				{
					Code_Tools.setImage(images[i], "PopUp-2/frame_back");
				}
				else if (images[i].name.Equals ("4-Image"))
				{
					Code_Tools.setImage(images[i], "PopUp-2/frame");
				}
			}
		}

		Code_Tools.setImage (_Image_Window, "Common/window_clean");
		Code_Tools.setImage (_Image_Title, "PopUp-2/chooseplayer_title");
		Code_Tools.setImage (_Button_CreateNew, "PopUp-2/create_new_orange", "PopUp-2/create_new_blue");
		Code_Tools.setImage (_Button_Sure, "Common/sure_orange", "Common/sure_blue");

		Code_Tools.setImage (button_prev, "Written/button_left_orange", "Written/button_left_blue");
		Code_Tools.setImage (button_next, "Written/button_right_orange", "Written/button_right_blue");
	}
	
	// Use this for initialization
	void Start ()
	{
		instance = this;

		m_Containers[0] = popup_player0_container;
		m_Containers[1] = popup_player1_container;
		m_Containers[2] = popup_player2_container;
		m_Containers[3] = popup_player3_container;

		for (int i = 0; i < 4; ++i)
		{
			m_InfosBak[i].nRect = m_Containers[i].positionAndSize;
			m_InfosBak[i].nScale = m_Containers[i].scale;
		}

	}

	/// <summary>
	/// Snapshots the containers' present geometry as the slot targets and sets layers 2, 3, 2, 1 by
	/// slot.
	/// </summary>
	void updateValues()
	{
		for (int i = 0; i < 4; ++i)
		{
			m_Infos[i].nRect = m_Containers[i].positionAndSize;
			m_Infos[i].nScale = m_Containers[i].scale;
		}
		
		m_Containers[0].setLayer(2);
		m_Containers[1].setLayer(3);
		m_Containers[2].setLayer(2);
		m_Containers[3].setLayer(1);
	}

	public void InitPlayer()
	{
		// Earlier slides may have rotated the array; resetting it and restoring x and scale from
		// m_InfosBak puts every container back in its original slot.
		m_Containers[0] = popup_player0_container;
		m_Containers[1] = popup_player1_container;
		m_Containers[2] = popup_player2_container;
		m_Containers[3] = popup_player3_container;

		// 设置容器的位置和大小
		m_Containers[0].setX(m_InfosBak[0].nRect.x);
		m_Containers[0].setScale(m_InfosBak[0].nScale);
		
		m_Containers[1].setX(m_InfosBak[1].nRect.x);
		m_Containers[1].setScale(m_InfosBak[1].nScale);
		
		m_Containers[2].setX(m_InfosBak[2].nRect.x);
		m_Containers[2].setScale(m_InfosBak[2].nScale);
		
		m_Containers[3].setX(m_InfosBak[3].nRect.x);
		m_Containers[3].setScale(m_InfosBak[3].nScale);

		playerArray.Clear ();
		for( int i = 0; i < PlayerSave.getInstance().playerCount; ++i)
		{
			PlayerData playerData = PlayerSave.getInstance().getPlayerData(i);
			playerArray.Add(playerData.nName);
		}

		// updateLayers reads playerArray[m_CurIndexArray] without a check, so this needs at least
		// one player and a playerIndex below playerCount.
		m_CurIndexArray = PlayerSave.getInstance().playerIndex;

		updateValues ();
		updateLayers ();
	}

	/// <summary>
	/// Takes the third iGUIImage under the container as the player image, so each container's child
	/// order must keep it third.
	/// </summary>
	iGUIImage getImageInContainer(int index)
	{
		iGUIImage[] images = m_Containers[index].GetComponentsInChildren<iGUIImage> ();

		return images[2];
	}

	void setImage(int containerIndex, int playerIndex)
	{
		string imaName = PlayerSave.getInstance().getPlayerData (playerIndex).nImage;

		Code_Tools.setImage (getImageInContainer(containerIndex), imaName);
	}

	/// <summary>
	/// Fills slots 0 to 3 with players m_CurIndexArray - 1 to + 2 and disables empty slots. For
	/// example, with 3 players at index 2, slot 0 shows player 1, while slots 2 and 3 and
	/// button_next are disabled.
	/// </summary>
	void updateLayers()
	{
		iGUILabel label = m_Containers [0].GetComponentInChildren<iGUILabel> ();

		if (m_CurIndexArray - 1 >= 0) {
						label.label.text = playerArray [m_CurIndexArray - 1].ToString ();

						setImage (0, m_CurIndexArray - 1);

						button_prev.setEnabled (true);
						m_Containers [0].setEnabled (true);
				}
		else 
		{
			m_Containers[0].setEnabled (false);
			button_prev.setEnabled (false);
		}

		// 设置下标位1
		label = m_Containers [1].GetComponentInChildren<iGUILabel> ();
		label.label.text = playerArray [m_CurIndexArray].ToString () ;

		setImage (1, m_CurIndexArray);

		// 设置下标位2
		label = m_Containers [2].GetComponentInChildren<iGUILabel> ();

		if (playerArray.Count > m_CurIndexArray + 1) {
				label.label.text = playerArray [m_CurIndexArray + 1].ToString ();

				setImage (2, m_CurIndexArray + 1);

			    button_next.setEnabled (true);
				m_Containers [2].setEnabled (true);
		} 
		else 
		{
			button_next.setEnabled (false);
			m_Containers [2].setEnabled (false);
		}
				
		// 设置下标位3
		label = m_Containers [3].GetComponentInChildren<iGUILabel> ();
		if (playerArray.Count > m_CurIndexArray + 2) {
				label.label.text = playerArray [m_CurIndexArray + 2].ToString ();

				setImage (3, m_CurIndexArray + 2);

				m_Containers[3].setEnabled (true);
		} 
		else 
		{
			m_Containers [3].setEnabled (false);
		}
	}

	// 移动到下一位
	public void next()
	{
		if (!m_Action) {
				m_NextStep = 1;
				moveToNext_Start ();
		}
		m_Action = true;
	}
	
	// 移动到上一位
	public void prev()
	{
		if (!m_Action) {
				m_NextStep = -1;
				moveToPrev_Start ();
		}
		m_Action = true;
	}

	/// <summary>
	/// Wraps only the two values just outside 0..3, -1 to 3 and 4 to 0, which is all the slide code
	/// produces.
	/// </summary>
	int absIndex(int index)
	{
		if(index < 0)
			return 3;
		else if(index > 3)
			return 0;
	
		return index;
	}
	
	// 下一步开始
	public void moveToNext_Start()
	{
		m_CurSteps = m_Steps;
		for (int i = 0; i < 4; ++i) {
						// Container i heads for slot i + 1, with container 3 wrapping to slot 0;
						// for example, an x gap of 0.3 becomes 0.01 per frame over 30 steps.
						float x = m_Infos [absIndex (i + 1)].nRect.x - m_Containers [i].positionAndSize.x;
						float sX = m_Infos [absIndex (i + 1)].nScale.x - m_Containers [i].scale.x;
						float sY = m_Infos [absIndex (i + 1)].nScale.y - m_Containers [i].scale.y;
						
						m_StepSize [i].x = x / m_Steps;
						m_StepSize [i].y = sX / m_Steps;
						m_StepSize [i].z = sY / m_Steps;
				}

		// 容器3做特殊处理
		int realIndex = m_CurIndexArray - 1;

		iGUILabel label = m_Containers[3].GetComponentInChildren<iGUILabel> ();

		// Container 3 lands in slot 0 as the new previous player, m_CurIndexArray - 2. If that
		// player does not exist, it stays hidden and button_prev is disabled: at index 1 the new
		// index is 0, with nothing before it.
		if (realIndex- 1 >= 0) {
			label.label.text = playerArray [realIndex- 1].ToString ();
				
			setImage(3, realIndex - 1);
				
			button_prev.setEnabled (true);
			m_Containers[3].setEnabled (true);
		} 
		else 
		{
			m_Containers [3].setEnabled (false);
			button_prev.setEnabled (false);
		}
		button_next.setEnabled (true);
	}

	// 移动到下一位
	public void moveToNext()
	{
		m_CurSteps--;
		
		// Starting from 30, calls 1 to 30 leave m_CurSteps at 29 down to 0 and each apply one
		// step, so the targets are reached; the 31st call sees -1 and finishes.
		if (m_CurSteps < 0) {
				moveToNext_Finish ();
				m_Action = false;
				m_NextStep = 0;
		}
		else 
		{
			for(int i = 0; i < 4; ++i)
			{
				m_Containers[i].setX(m_Containers[i].positionAndSize.x + m_StepSize[i].x);
				
				m_Containers[i].setScale(new Vector2(m_Containers[i].scale.x + m_StepSize[i].y, m_Containers[i].scale.y + m_StepSize[i].z));
			}
		}
	}

	// 移动到下一位结束
	public void moveToNext_Finish()
	{
		// Rotating right makes index k refer again to the container now in slot k; layers and
		// m_Infos are then re-read in that order.
		iGUIContainer tempContainer = m_Containers[3];
		m_Containers[3] = m_Containers[2];
		m_Containers[2] = m_Containers[1];
		m_Containers[1] = m_Containers[0];
		m_Containers[0] = tempContainer;

		m_Containers[0].setLayer(2);
		m_Containers[1].setLayer(3);
		m_Containers[2].setLayer(2);
		m_Containers[3].setLayer(1);
		
		for (int i = 0; i < 4; ++i) 
		{
				m_Infos[i].nRect = m_Containers[i].positionAndSize;
				m_Infos[i].nScale = m_Containers[i].scale;
		}

		m_CurIndexArray--;
	}

	// 上一步开始
	public void moveToPrev_Start()
	{
		m_CurSteps = m_Steps;
		for (int i = 0; i < 4; ++i) {
				// Mirror of the forward slide: container i heads for slot i - 1, and container 0
				// wraps to slot 3.
				float x = m_Infos [absIndex (i - 1)].nRect.x - m_Containers [i].positionAndSize.x;
				float sX = m_Infos [absIndex (i - 1)].nScale.x - m_Containers [i].scale.x;
				float sY = m_Infos [absIndex (i - 1)].nScale.y - m_Containers [i].scale.y;
		
				m_StepSize [i].x = x / m_Steps;
				m_StepSize [i].y = sX / m_Steps;
				m_StepSize [i].z = sY / m_Steps;
			}
		int realIndex = m_CurIndexArray + 1;
		// 处理容器3的特殊情况
		iGUILabel label = m_Containers [3].GetComponentInChildren<iGUILabel> ();
		
		// Container 3 ends in slot 2 as the new next player, m_CurIndexArray + 2 before the index
		// rises, and button_next depends on that player existing.
		if (realIndex + 1 < playerArray.Count) {
				label.label.text = playerArray [realIndex + 1].ToString ();
				
				setImage(3, realIndex+1);
				
				m_Containers[3].setEnabled (true);

				button_next.setEnabled(true);
		} 
		else 
		{
			button_next.setEnabled(false);
			m_Containers[3].setEnabled (false);
		}

		button_prev.setEnabled (true);
	}

	// 移动到上一位
	public void moveToPrev()
	{
		m_CurSteps--;
		
		if (m_CurSteps < 0) {
				moveToPrev_Finish ();
				m_Action = false;
				m_NextStep = 0;
		}
		else 
		{
			for(int i = 0; i < 4; ++i)
			{
				m_Containers[i].setX(m_Containers[i].positionAndSize.x + m_StepSize[i].x);
				
				m_Containers[i].setScale(new Vector2(m_Containers[i].scale.x + m_StepSize[i].y, m_Containers[i].scale.y + m_StepSize[i].z));
			}
		}
	}

	void moveToPrev_Finish()
	{
		iGUIContainer tempContainer = m_Containers[0];
		m_Containers[0] = m_Containers[1];
		m_Containers[1] = m_Containers[2];
		m_Containers[2] = m_Containers[3];
		m_Containers[3] = tempContainer;
		
		m_Containers[0].setLayer(2);
		m_Containers[1].setLayer(3);
		m_Containers[2].setLayer(2);
		m_Containers[3].setLayer(1);
		
		for (int i = 0; i < 4; ++i) 
		{
			m_Infos[i].nRect = m_Containers[i].positionAndSize;
			m_Infos[i].nScale = m_Containers[i].scale;
		}

		m_CurIndexArray++;
	}	
	// Update is called once per frame
	void Update ()
	{
		// Applies one slide step per frame while m_Action is set; the sign of m_NextStep picks the
		// direction.
		if (m_Action) {
						if(m_NextStep > 0)
						{
								moveToNext ();
						} else if (m_NextStep < 0) {
								moveToPrev ();
						}
				}
	}
	

	// 创建按钮回调
	void OnCreate(iGUIButton caller)
	{
		iGUICode_MainScene.getInstance ().popup_playerlist_container.setEnabled (false);

		iGUICode_MainScene.getInstance ().playerInfo_container.passive = false;

		ProcessControl.PopSceneButton(caller, SceneButtonCallType.SCG_MAINSCENE_CREATE, null);
	}

	void OnSure()
	{
		iGUICode_MainScene.getInstance ().popup_playerlist_container.setEnabled (false);
		
		iGUICode_MainScene.getInstance ().playerInfo_container.passive = false;
		
		PlayerSave.getInstance ().playerIndex = getInstance ().m_CurIndexArray;

		iGUICode_MainScene.getInstance ().playerInfo_container_Enable (null);
	}

	// 窗口按钮回调
	public void OnButton(iGUIButton caller)
	{
		if ( caller.Equals(_Button_CreateNew) ) 
		{
			OnCreate(caller);
		}
		else if (caller.Equals(button_prev))
		{
			// button_prev starts next(), which slides toward lower indices, and button_next starts
			// prev(), which slides toward higher ones.
			next();
		}
		else if (caller.Equals(button_next))
		{
			prev();
		}
		else if (caller.Equals(_Button_Sure))
		{
			OnSure();
		}
	}
}
