/*
 * Shows the answer sheet for a written test as pages of numbered slots. After submission it counts
 * the score up on screen and saves exam results. Awake skins the widgets; Start gathers the slot
 * containers, works out the page count, lays the slots out in rows of four and loads the digit
 * textures. enabledLayer runs each time the sheet is shown: it resets to the first page and fills
 * the slots from WrittenTopics. Once answers are submitted, it also starts updateScore on a
 * repeating timer. Clicking a slot sets the current topic in WrittenTopics and asks WrittenScene
 * to rebuild its layers.
 */
using UnityEngine;
using System.Collections;
using iGUI;

public class WrittenTables : MonoBehaviour
{
	public iGUIContainer _Container;
	public iGUIImage _Image_Window;
	public iGUIButton _Button_Return;
	
	public iGUIButton _Button_Left;
	public iGUIButton _Button_Right;
	public iGUIContainer _Container_Tables;
	
	public iGUIImage _Image_Score;
	public iGUIImage _Image_Score_0;
	public iGUIImage _Image_Score_1;
	public iGUIImage _Image_Score_2;
	
	public iGUIContainer _Container_PlayerInfo;
	public iGUIImage _Image_PlayerInfo_Back;
	public iGUIImage _Image_PlayerInfo_Head;
	public iGUIImage _Image_PlayerInfo_Front;
	public iGUILabel _Lable_PlayerInfo_Name;
	
	public iGUIImage _Image_Pass;
	
	private bool 	m_Enabled;
	/// <summary>
	/// Zero-based page shown; slot i on this page stands for topic m_PageIndex * slot count + i.
	/// </summary>
	private int 	m_PageIndex;
	private int 	m_PageMax;
	
	/// <summary>
	/// Score currently drawn by updateScore, stepped up by one per tick until it equals
	/// m_Score_Target, which comes from WrittenTopics.getScore.
	/// </summary>
	private int 	m_Score;
	private int 	m_Score_Target;
	
	/// <summary>
	/// Slot containers found in Start; their count is the page size.
	/// </summary>
	private ArrayList m_ArrayTable = new ArrayList();
	
	//单例
	private static WrittenTables instance;
	
	//字符串
	private static string STRING_NUMBER_GREEN = "Number/NumberBlue/numberblue";
	private static string STRING_RIGHT = "Written/table_right";
	private static string STRING_ERROR = "Written/table_error";
	private static string STRING_OVER = "Written/table_over";
	
	//数字图片
	private Texture2D[] TexNumber = new Texture2D[10]; 
	
	//单例
	public static WrittenTables getInstance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		
		//初始化界面
		Code_Tools.setImage(_Image_Window, "Common/window_clean");
		Code_Tools.setImage(_Button_Return, "Common/return", true);
		
		Code_Tools.setImage(_Button_Left, "Written/button_left", true);
		Code_Tools.setImage(_Button_Right, "Written/button_right", true);
		
		Code_Tools.setImage(_Image_Score, "Written/text_score");
		
		Code_Tools.setImage(_Image_PlayerInfo_Back, "PopUp-2/frame_back");
		Code_Tools.setImage(_Image_PlayerInfo_Front, "PopUp-2/frame");
		
		Code_Tools.setImage(_Image_Pass, "SiteList_Exam/Pass");
		
		// Each button under the tables container, including every slot's button, gets the box
		// image.
		iGUIButton[] buttons = _Container_Tables.GetComponentsInChildren<iGUIButton>();
		for(int i=0; i<buttons.Length; i++)
		{
			Code_Tools.setImage(buttons[i], "Common/button_box", true);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		iGUIContainer[] containers = _Container_Tables.GetComponentsInChildren<iGUIContainer>();
		for(int i=0; i<containers.Length; i++)
		{
			// Only children named "Table - 00" count as slots, and the order found here is the
			// slot order on every page.
			if(containers[i].name.Equals("Table - 00"))
			{
				m_ArrayTable.Add(containers[i]);
			}
		}
		
		// Pages needed for 100 topics. With 12 slots, 100 / 12 + 1 = 9 pages (0 to 8); page 8
		// covers topics 96 to 107, and updateTables hides the slots past 99.
		m_PageMax = 100 / m_ArrayTable.Count + 1;
		initPosition();
		
		for(int i=0; i<TexNumber.Length; i++)
		{
			TexNumber[i] = (Texture2D)Resources.Load(Code_Tools.fullPath(STRING_NUMBER_GREEN + i), typeof(Texture2D));
		}
		
		_Image_Pass.setEnabled(false);
	}
	
	void Update()
	{
	}

	public void enabledLayer()
	{
		// The scene behind is made passive while the sheet is up; disabledLayer turns this back
		// off.
		WrittenScene.getInstance.m_StartIndex = 0;
		WrittenScene.getInstance._Container.passive = true;
		
		m_PageIndex = 0;
		
		updateTables();
		initPlayInfo();
		
		// After submission, updateTables has already marked right and wrong answers, and the score
		// count-up starts here.
		if(WrittenTopics.getInstance.sumbit)
		{
			OnSumbit();
		}
	}
	
	public void disabledLayer()
	{
		WrittenScene.getInstance._Container.passive = false;
	}

	public void initPosition()
	{
		Vector2 offset = new Vector2 (0.3f, 0.3f);
		
		for (int i = 0; i < m_ArrayTable.Count; i++) 
		{
			iGUIContainer container = (iGUIContainer)m_ArrayTable[i];
			Rect rect = container.positionAndSize;
			// Four slots per row, 0.3 apart, each 0.2 square; slot 5 lands at x = 0.05 + 0.3 * 1 =
			// 0.35 and y = 0.05 + 0.3 * 1 = 0.35.
			rect.x = 0.05f + offset.x * (i % 4);
			rect.y = 0.05f + offset.y * (i / 4);
			rect.width = 0.2f;
			rect.height = 0.2f;
			container.setPositionAndSize(rect);
		}
	}

	public void OnButton(iGUIButton caller)
	{
		// The return button does nothing here; any button that is not return, left or right is
		// taken as a slot button.
		if(caller.Equals(_Button_Return))
		{
		}
		else if(caller.Equals(_Button_Left))
		{
			OnLeft(caller);
		}
		else if(caller.Equals(_Button_Right))
		{
			OnRight(caller);
		}
		else
		{
			OnAnswer(caller);
		}
	}
	
	public void OnLeft(iGUIButton caller)
	{
		m_PageIndex --;
		if(m_PageIndex <= 0)
		{
			m_PageIndex = 0;
		}
		updateTables();
	}
	
	public void OnRight(iGUIButton caller)
	{
		m_PageIndex ++;
		// Clamped to the last page; updateTables then hides the right button.
		if(m_PageIndex >= m_PageMax - 1)
		{
			m_PageIndex = m_PageMax - 1;
		}
		updateTables();
	}
	
	public void OnAnswer(iGUIButton caller)
	{
		// Matches the caller against the first button inside each slot. The slot index plus the
		// page offset gives the topic index, e.g. slot 3 on page 2 with 12 slots is topic 27.
		for(int i=0 ;i<m_ArrayTable.Count; i++)
		{
			iGUIButton button = ((iGUIContainer)m_ArrayTable[i]).GetComponentInChildren<iGUIButton>();
			if(button.Equals(caller))
			{
				WrittenTopics.getInstance.index = i + m_PageIndex * m_ArrayTable.Count;
				WrittenScene.getInstance.initLayers();
			}
		}
	}
	
	public void OnSumbit()
	{
		m_Score = 0;
		// getScore also adds every answered wrong topic to the error collection.
		m_Score_Target = WrittenTopics.getInstance.getScore();
		
		_Image_Score_0.setEnabled(true);
		_Image_Score_1.setEnabled(true);
		_Image_Score_2.setEnabled(true);
		_Image_Score.setEnabled(true);
		
		// updateScore runs every 0.03 seconds from now until it cancels itself on reaching the
		// target; a score of 95 takes 96 ticks, about 2.9 seconds.
		InvokeRepeating("updateScore", 0, 0.03f);
		
		// The final score is passed on at once, before the count-up finishes.
		WeiBo.getInstance.UMTestScores(m_Score_Target);
	}

	public void updateTables()
	{
		int length = m_ArrayTable.Count;
		for (int i = 0; i < length; i++) 
		{
			int topicIndex = m_PageIndex * length + i;
			iGUIContainer container = (iGUIContainer)m_ArrayTable[i];
			// Slots for topics 100 and beyond are hidden, using the same fixed 100 as m_PageMax.
			if (topicIndex >= 100)
			{
				container.setEnabled(false);
			}
			else 
			{
				container.setEnabled(true);
				updateNumber(container, topicIndex);
				updateState(container, topicIndex);
			}
		}
		// Both arrows are shown first, then the left one is hidden on the first page and the right
		// one on the last.
		_Button_Left.setEnabled(true);
		_Button_Right.setEnabled(true);
		if (m_PageIndex <= 0)
		{
			_Button_Left.setEnabled(false);
		}
		if (m_PageIndex >= m_PageMax - 1)
		{
			_Button_Right.setEnabled(false);
		}
	}
	
	//更新数字
	void updateNumber(iGUIContainer container, int topicIndex)
	{
		// Slot labels are one-based: topic 41 shows 42.
		topicIndex ++;
		
		int width = 3;
		
		int[] itemArray = new int[3];
		itemArray[0] = topicIndex / 100;
		itemArray[1] = topicIndex % 100 / 10;
		itemArray[2] = topicIndex % 10;
		
		// Leading zeros are dropped: 42 gives digits [0,4,2] and width 2, and 7 gives width 1. 100
		// keeps width 3, since only leading zeros count.
		if (itemArray[0] == 0) 
		{
			width--;
			
			if (itemArray[1] == 0) 
			{
				width--;
			}
		}
		
		iGUIContainer[] containers = container.GetComponentsInChildren<iGUIContainer>();
		iGUIContainer parentContainer = null;
		for(int i=0; i<containers.Length; i++)
		{
			// The digit row lives in the child container whose variableName is container6; it is
			// cleared and rebuilt on each call.
			if(containers[i].variableName == "container6")
			{
				parentContainer = containers[i];
				break;
			}
		}
		
		parentContainer.layout = iGUILayout.Horizontal;
		parentContainer.removeAll();
		
		Rect rect = parentContainer.positionAndSize;
		rect.width = 0.8f;
		rect.height = 0.7f;
		parentContainer.setPositionAndSize(rect);
		
		// Starts at the first digit that was kept; each image's width grows with the digit count.
		for (int i = 3 - width; i < 3; i ++) 
		{
			Texture2D texture = TexNumber[itemArray[i]];
			iGUIImage image = (iGUIImage)parentContainer.addElement("iGUIImage");
			image.image = texture;
			image.ignoreClicks = true;
			image.setPositionAndSize(new Rect(0.5f, 0.5f, 0.3f * width, 1f));
		}
	}

	//更新状态
	void updateState(iGUIContainer container, int topicIndex)
	{
		iGUIImage[] images = container.GetComponentsInChildren<iGUIImage>();
		iGUIImage imgState = null;
		for(int i=0; i<images.Length; i++)
		{
			// The child image named image3 holds the slot's mark.
			if(images[i].variableName == "image3")
			{
				imgState = images[i];
				break;
			}
		}
		
		TopicData topic = WrittenTopics.getInstance.dataByIndex(topicIndex);
		// After submission, answered topics show right or wrong; before it, they only show that an
		// answer exists. Unanswered topics show no mark either way.
		if (WrittenTopics.getInstance.sumbit) 
		{
			if (topic.nAnswerArray_Cur.Count == 0)
			{
				imgState.image = null;
			}
			else if (WrittenScene.getInstance.isRight(topic.nAnswerArray_Cur, topic.nAnswerArray)) 
			{
				Code_Tools.setImage(imgState, STRING_RIGHT);
			}
			else 
			{
				Code_Tools.setImage(imgState, STRING_ERROR);
			}
		} 
		else 
		{
			if (topic.nAnswerArray_Cur.Count == 0)
			{
				imgState.image = null;
			}
			else
			{
				Code_Tools.setImage(imgState, STRING_OVER);
			}
		}
	}
	
	//初始化玩家信息
	void initPlayInfo()
	{
		// All result widgets start hidden; OnSumbit turns the score widgets back on.
		_Image_Pass.setEnabled(false);
		_Image_Score_0.setEnabled(false);
		_Image_Score_1.setEnabled(false);
		_Image_Score_2.setEnabled(false);
		_Container_PlayerInfo.setEnabled(false);
		_Image_Score.setEnabled(false);
		
		// The player's head and name appear only in detection and exam modes, and only when a
		// saved player exists.
		if(GameConfig.nWrittenType == (int)WrittenType.Written_Detection || GameConfig.nWrittenType == (int)WrittenType.Written_Exam)
		{
			if(PlayerSave.getInstance().playerCount == 0)
			{
			}
			else
			{
				_Container_PlayerInfo.setEnabled(true);
				
				PlayerData player = PlayerSave.getInstance().getPlayerData();
				Code_Tools.setImage(_Image_PlayerInfo_Head, player.nImage);
				_Lable_PlayerInfo_Name.label.text = player.nName;
			}
		}
	}
		
	//更新分数
	public void updateScore()
	{
		// Splits the score into hundreds, tens and units. A leading zero is marked -1 and drawn as
		// no image, so 85 shows two digits and 7 shows one.
		int score = m_Score;
		int s0 = score / 100;
		int s1 = score % 100 / 10;
		int s2 = score % 10;
		
		if(s0 == 0)
		{
			s0 = -1;
			if(s1 == 0)
			{
				s1 = -1;
			}
		}
		
		if(s0 == -1)
		{
			Code_Tools.setImage(_Image_Score_0, (string)null);
		}
		else
		{
			Code_Tools.setImage(_Image_Score_0, STRING_NUMBER_GREEN + s0);
		}
		
		if(s1 == -1)
		{
			Code_Tools.setImage(_Image_Score_1, (string)null);
		}
		else
		{
			Code_Tools.setImage(_Image_Score_1, STRING_NUMBER_GREEN + s1);
		}
		
		Code_Tools.setImage(_Image_Score_2, STRING_NUMBER_GREEN + s2);
		
		// On reaching the target the timer stops; m_Score is still incremented after this block,
		// except on the early return below.
		if(m_Score == m_Score_Target)
		{
			CancelInvoke();
			
			// In exam mode a score below 90 is saved only if the player has not passed before, so
			// an earlier pass keeps its record. A score of 90 or more marks a pass and keeps the
			// higher of the saved and new scores.
			if(GameConfig.nWrittenType == (int)WrittenType.Written_Exam)
			{
				PlayerData player = PlayerSave.getInstance().getPlayerData();
				if(m_Score < 90)
				{
					if(player.nInfoWritten.nPass)
					{
						return;
					}
					player.nInfoWritten.nScore = m_Score_Target;
					PlayerSave.getInstance().alterPlayer(player);
				}
				else
				{
					_Image_Pass.setEnabled(true);
					player.nInfoWritten.nPass = true;
					player.nInfoWritten.nScore = player.nInfoWritten.nScore > m_Score_Target ? player.nInfoWritten.nScore : m_Score_Target;
					PlayerSave.getInstance().alterPlayer(player);	
				}
			}
			else if(m_Score >= 90)
			{
				_Image_Pass.setEnabled(true);
				_Image_Pass.setEnabled(true);
			}
		}
		
		m_Score ++;
	}
}
