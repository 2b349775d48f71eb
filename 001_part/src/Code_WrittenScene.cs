/*
 * Runs a one-question-at-a-time quiz screen as a three-slot carousel of slide panels. Slot 1 shows
 * the current topic from Code_Written_Topic, and slots 0 and 2 show its neighbours. Each frame
 * Update reads the touch state that Code_WrittenScene_link publishes. A drag is locked as either
 * vertical, which scrolls the centre container with inertia, or horizontal, which moves all three
 * panels. On release, a horizontal drag calls MoveToPrev, MoveToNext or MoveToCur.
 * MovingHorizontal then animates the panels until ReSetPanel rotates the slot arrays and refills
 * the slot that came free. In exam mode a 45-minute countdown runs through InvokeRepeating, and
 * answers are recorded without showing whether they are right.
 */
using UnityEngine;
using System;
using iGUI;

public class Code_WrittenScene : MonoBehaviour
{
	/// <summary>
	/// Slot order is 0 = left, 1 = centre, 2 = right. ReSetPanel rotates this array, so after a
	/// slide its entries no longer match _panel0.._panel2.
	/// </summary>
	private iGUISlidePanel[] m_Panel = new iGUISlidePanel[3];
	/// <summary>
	/// Rotated together with m_Panel, so m_Container_Panel[i] is always the scroll content of
	/// m_Panel[i].
	/// </summary>
	private iGUIContainer[] m_Container_Panel = new iGUIContainer[3];
	/// <summary>
	/// Where the current drag began; On_TouchUp measures the horizontal swipe distance from this
	/// point.
	/// </summary>
	private Vector2 m_Vector_TouchDown = new Vector2 ();
	/// <summary>
	/// Previous touch sample; gives the per-frame drag delta and the release velocity for vertical
	/// inertia.
	/// </summary>
	private Vector2 m_Vector_TouchLast = new Vector2 ();
	/// <summary>
	/// Target slot of the running slide: 1 at rest, 0 or 2 while sliding to the previous or next
	/// topic.
	/// </summary>
	private int m_CurPanelIndex = 1;
	/// <summary>
	/// Pixels the panels move per frame during a slide. Start overwrites it with screen width / 30,
	/// so a full-screen slide takes about 30 frames.
	/// </summary>
	private float m_Speed = 10f;
	/// <summary>
	/// Resting x of the left edge of the centre panel, captured in Start and added to every slot
	/// position.
	/// </summary>
	private float m_PanelOffsetX = 0;
	public iGUIContainer _containerMain;
	public iGUIContainer _containerPopUp;
	public iGUIContainer _containerTable;

	public iGUIImage _Image_Background;
	public iGUIButton _Button_Explain;
	public iGUIButton m_Button_Return;
	public iGUIButton m_Button_Menu;
	public iGUIButton m_Button_Fav;
	public iGUIButton m_ButtonNotDone;
	public iGUILabel m_Label_Message;
	public iGUIContainer m_ContainerClock;
	public iGUIImage m_ImageMinuteDecade;
	public iGUIImage m_ImageMinuteUnit;
	public iGUIImage m_ImageSecondDecade;
	public iGUIImage m_ImageSecondUnit;
	public iGUIImage m_ImageTimer;

	public iGUISlidePanel _panel0;
	public iGUISlidePanel _panel1;
	public iGUISlidePanel _panel2;
	public iGUIContainer _container0;
	public iGUIContainer _container1;
	public iGUIContainer _container2;

	public iGUIPanel _panelShade0;
	public iGUIPanel _panelShade1;
	public iGUIPanel _panelShade2;

	int m_TimerCount = 0;
	
	public iGUIContainer m_Container_Total;
	
	public iGUIButton m_ButtonSumbit;
	public iGUIButton m_ButtonList;
	
	Rect m_RectNotDone = new Rect ();
	Rect m_RectFav = new Rect ();
	Rect m_RectReturn = new Rect ();
	Rect m_RectMenu = new Rect ();

	/// <summary>
	/// Camera pixel size, filled in Start and used for coordinate flips, slide distances and
	/// spacing.
	/// </summary>
	static Vector2 ScreenSize = new Vector2 ();
	
	/// <summary>
	/// Prefix joined with TopicData.nImagePath to form the Resources path of a question image.
	/// </summary>
	static string STRING_IMAGE_PATH = "TopicBank/Images/";
	static string STRING_NORMAL = "Written/cleck_normal";
	static string STRING_PUSHED = "Written/cleck_pushed";
	static string STRING_RIGHT = "Written/witten_right";
	static string STRING_ERROR = "Written/witten_error";
	
	static string STRING_FAV_NORMAL = "Written/button_fav_orange";
	static string STRING_FAV_PUSHED = "Written/button_fav_blue";
	static string STRING_REFAV_NORMAL = "Written/button_refav_orange";
	static string STRING_REFAV_PUSHED = "Written/button_refav_blue";

	/// <summary>
	/// Digit sprite prefixes; updateTime appends a single digit 0–9 to pick each clock image.
	/// </summary>
	static string STRING_NUMBER_RED = "Number/NumberOrange/numberorange";
	static string STRING_NUMBER_GREEN = "Number/NumberBlue/numberblue";

	/// <summary>
	/// Colon images for the clock, in the same two colours as the digit sets.
	/// </summary>
	static string STRING_TIMER_RED = "Number/NumberOrange/colon_orange";
	static string STRING_TIMER_GREEN = "Number/NumberBlue/colon_blue";
	
	static string STRING_EXPLAIN_PUSHED = "Written/button_explain_orange";
	static string STRING_EXPLAIN_NORMAL = "Written/button_explain_blue";
	
	static string STRING_TOPIC_PUSHED = "Written/button_topic_orange";
	static string STRING_TOPIC_NORMAL = "Written/button_topic_blue";
	
	/// <summary>
	/// Set in Awake, so getInstance returns null until this component has woken. If several
	/// instances exist, the last one to wake wins.
	/// </summary>
	static Code_WrittenScene instance = null;
	public static Code_WrittenScene getInstance
	{
		get{ return instance; }
	}



	void Awake()
	{
		instance = this;
	}

	Rect absRect (Rect rect, Vector2 offset)
	{
		return new Rect (rect) {
			x = rect.x - offset.x,
			y = rect.y - offset.y
		};
	}



	/// <summary>
	/// The order here matters: topic data must be initialised before initLayer reads curIndex and
	/// Count.
	/// </summary>
	void Start ()
	{
		m_MoveHorizontal = false;
		
		// Viewport size is taken from the camera tagged MainCamera; a scene without that tag fails
		// here.
		Camera cameraMain = GameObject.FindGameObjectWithTag ("MainCamera").camera;
		
		ScreenSize.x = cameraMain.pixelWidth;
		ScreenSize.y = cameraMain.pixelHeight;

		// These rects are cached once; adjustButtons hit-tests touches against them, so moving
		// these buttons later would break that test.
		m_RectFav = m_Button_Fav.rect;
		m_RectMenu = m_Button_Menu.rect;
		m_RectNotDone = m_ButtonNotDone.rect;
		m_RectReturn = m_Button_Return.rect;

		// Example: a 960-pixel-wide screen gives 32 pixels per frame.
		m_Speed = ScreenSize.x / 30f;
		
		m_PanelOffsetX = _panel0.rect.x;
		
		// All three shading panels are sized from panel 0, 9 units taller than it.
		_panelShade0.setHeight (_panel0.rect.height + 9f);
		_panelShade1.setHeight (_panel0.rect.height + 9f);
		_panelShade2.setHeight (_panel0.rect.height + 9f);
		
		m_Panel[0] = _panel0;
		m_Panel[1] = _panel1;
		m_Panel[2] = _panel2;

		m_Container_Panel[0] = _container0;
		m_Container_Panel[1] = _container1;
		m_Container_Panel[2] = _container2;
		
		// Moves panel 2 to begin at the right screen edge; ReSetPanel, run from initLayer, then
		// lays out all three slots.
		Rect rectPanel = _panel0.positionAndSize;
		rectPanel = _panel2.positionAndSize;
		rectPanel.x = ScreenSize.x;
		_panel2.setPositionAndSize (rectPanel);
		
		
		Code_Written_Topic.getInstance.initTopics ();
		
		initLayer ();

		
		// Exam mode hides the favourite button and totals, and shows the not-done, submit and list
		// buttons plus the clock. updateTime then ticks every 0.5 s, starting at once.
		if (Code_Written_Topic.getInstance.exam) {
			m_Button_Fav.setEnabled (false);
			
			m_Container_Total.setEnabled (false);
			
			m_ButtonNotDone.setEnabled (true);
			m_ButtonSumbit.setEnabled (true);
			m_ButtonList.setEnabled (true);
			InvokeRepeating ("updateTime", 0, 0.5f);
			
			m_ContainerClock.setEnabled (true);
			m_Label_Message.setEnabled (false);
			_Button_Explain.setEnabled (false);
		} else {
			m_Button_Fav.setEnabled (true);
			m_Container_Total.setEnabled (true);
			m_ButtonNotDone.setEnabled (false);
			m_ButtonSumbit.setEnabled (false);
			m_ButtonList.setEnabled (false);
			m_ContainerClock.setEnabled (false);
			m_Label_Message.setEnabled (false);
			_Button_Explain.setEnabled (false);
		}

		// Written type 3 disables favourites in either mode.
		if (GameConfig.nWrittenType == 3) {
			m_Button_Fav.setEnabled(false);
		}
		
		Code_Written_Tables.getInstance.initLayer ();
	}

	//------------------------------------------------------------------------
	// 初始化布局
	//------------------------------------------------------------------------
	public void initLayer ()
	{
		// With m_CurPanelIndex at 1 nothing is rotated here; the slots are just laid out. The
		// addTopic calls then hide any slot whose topic is out of range. Example: curIndex 0 gives
		// topic -1 for slot 0, which is hidden.
		ReSetPanel ();
		addTopic (0, Code_Written_Topic.getInstance.curIndex - 1);
		addTopic (1, Code_Written_Topic.getInstance.curIndex);
		addTopic (2, Code_Written_Topic.getInstance.curIndex + 1);
	}

	//------------------------------------------------------------------------
	// 在指定滑页，添加指定题目
	//------------------------------------------------------------------------
	void addTopic (int index_panel, int index_topic)
	{
		// The slot is enabled first and hidden again only when the index is out of range. A slot
		// hidden at either end of the list therefore becomes visible again when it is reused for a
		// valid topic.
		m_Panel [index_panel].setEnabled (true);
		if (index_topic < 0) {
			m_Panel [index_panel].setEnabled (false);
			return;
		} else if (index_topic >= Code_Written_Topic.getInstance.Count) {
			m_Panel [index_panel].setEnabled (false);
			return;
		}
		
		TopicData data;
		data = Code_Written_Topic.getInstance.dataByIndex (index_topic);
		
		updateScrollView (index_panel, data, index_topic, false);
	}

	//------------------------------------------------------------------------
	// 刷新指定容器内容
	//------------------------------------------------------------------------
	void updateScrollView (int index_Panel, TopicData data, int index_topic, bool isExplain)
	{
		// The content is reset to y = -7 before it is rebuilt, so a reused container does not keep
		// the old topic's scroll position.
		iGUIContainer container = m_Container_Panel [index_Panel];
		container.setY (-7f);


		// Explain mode shows just label_topic, filled with data.nExplain, with a 20-unit left
		// margin. The container height becomes that label's height + 50. All buttons and the first
		// image are hidden.
		if (isExplain) {
			iGUILabel[] labels = container.GetComponentsInChildren<iGUILabel> ();
			for(int i = 0; i < labels.Length; i ++)
			{
				labels[i].setEnabled(false);
				if(labels[i].variableName == "label_topic")
				{
					labels[i].setEnabled(true);
					labels[i].setX(20f);
					// Widths here and below come from the container in slot m_CurPanelIndex, not
					// from the container being filled.
					labels[i].setWidth(m_Container_Panel[m_CurPanelIndex].rect.width - 20f);
					labels[i].label.text = data.nExplain;
					labels[i].collapseHeight();
					container.setHeight(labels[i].rect.height + 50f);
				}
			}
			
			iGUIButton[] buttons = container.GetComponentsInChildren<iGUIButton> ();
			foreach (iGUIButton button in buttons) {
				button.setEnabled (false);
			}
			
			iGUIImage imageHot = container.GetComponentInChildren<iGUIImage> ();
			imageHot.setEnabled (false);
		} else {
			// Normal mode re-enables everything that explain mode hid. It moves the topic label to
			// x = 60, leaving room for the question number on its left.
			iGUILabel[] labels1 = container.GetComponentsInChildren<iGUILabel> ();
			for(int i = 0; i < labels1.Length; i ++)
			{
				labels1[i].setEnabled(true);
				if(labels1[i].variableName == "label_topic")
				{	
					labels1[i].setX(60f);
					labels1[i].setWidth(m_Container_Panel[m_CurPanelIndex].rect.width - 60f - 20f);
				}
			}
			
			
			iGUIButton[] buttons = container.GetComponentsInChildren<iGUIButton> ();
			foreach (iGUIButton button in buttons) {
				button.setEnabled (true);
			}
			
			iGUIImage imageHot = container.GetComponentInChildren<iGUIImage> ();
			imageHot.setEnabled (true);
			
			// In practice mode a container is non-passive only while its question is unanswered
			// and the paper is unsubmitted; exam mode leaves the flag unchanged.
			if (!Code_Written_Topic.getInstance.exam) {
				if (data.nAnswerCur == -1 && !Code_Written_Topic.getInstance.sumbit) {
					container.passive = false;
				} else {
					container.passive = true;
				}
			}
			
			//calc Height
			float tempY = 0f;
			// Slots indexed by answer number 0–3, filled by matching variableName, so the
			// hierarchy order of the children does not matter.
			iGUILabel[] labels = new iGUILabel[4];
			iGUIButton[] buttons1 = new iGUIButton[4];
			container.setEnabled (true);
			// names[0] is the fallback if no label is named label_topic.
			iGUILabel[] names = container.GetComponentsInChildren<iGUILabel> ();
			iGUILabel label_topic = names [0];
			for(int i = 0; i < names.Length; i ++)
			{
				
				switch (names[i].variableName)
				{
				case "label_index":
					names[i].label.text = (index_topic+1) + ".";
					break;
				case "label_topic":
					names[i].label.text = data.nTopic;
					tempY = names[i].positionAndSize.y;
					label_topic = names[i];
					break;
				case "label_0":
					labels[0] = names[i];
					break;
				case "label_1":
					labels[1] = names[i];
					break;
				case "label_2":
					labels[2] = names[i];
					break;
				case "label_3":
					labels[3] = names[i];
					break;
				}
				
				// Every label is reset to white, so green or red marks left from the container's
				// previous topic are cleared.
				names[i].labelColor = Color.white;
			}
			
			// Only the first four buttons found are examined, and each gets the normal/pushed pair
			// restored. The container must therefore have at least four buttons.
			iGUIButton[] buttons0 = container.GetComponentsInChildren<iGUIButton> ();
			for(int i = 0; i < 4; i ++)
			{
				iGUIButton button = buttons0[i];
				switch (button.variableName)
				{
				case "button_0":
					buttons1[0] = button;
					break;
				case "button_1":
					buttons1[1] = button;
					break;
				case "button_2":
					buttons1[2] = button;
					break;
				case "button_3":
					buttons1[3] = button;
					break;
				}
				Code_Tools.setImage (button, STRING_NORMAL, STRING_PUSHED);
				Code_Tools.setImage (button);
			}

			
			// Practice mode marks answered questions. Example: correct 2, chosen 0 gives button 2
			// the right image and a green label, and button 0 the error image and a red label.
			// Exam mode only shows the chosen button as pushed.
			if (!Code_Written_Topic.getInstance.exam) {
				if (data.nAnswerCur != -1) {
					if (data.nAnswerIndex == data.nAnswerCur) {
						Code_Tools.setImage (buttons1 [data.nAnswerCur], STRING_RIGHT);
						labels [data.nAnswerCur].labelColor = Color.green;
					} else {
						Code_Tools.setImage (buttons1 [data.nAnswerIndex], STRING_RIGHT);
						Code_Tools.setImage (buttons1 [data.nAnswerCur], STRING_ERROR);
						labels [data.nAnswerIndex].labelColor = Color.green;
						labels [data.nAnswerCur].labelColor = Color.red;
					}
				}
			} else {
				if (data.nAnswerCur != -1)
					Code_Tools.setImage (buttons1 [data.nAnswerCur], STRING_PUSHED, STRING_PUSHED);
			}
				
			// Vertical gap added after the topic text and after the image; it is zero here, so
			// they stack with no space.
			float blank = 0f;
			//================================set TOPIC == == ==
			
			label_topic.collapseHeight ();
			// tempY is a running layout cursor. It starts at the topic label's y, and each section
			// below is placed at the cursor and then advances it.
			tempY += label_topic.rect.height;
			tempY += blank;
			
			//================================set IMAGE == == ==
			iGUIImage imageView = container.GetComponentInChildren<iGUIImage> ();
			// A topic with no image, or whose texture is missing from Resources, hides the image
			// view instead of leaving old content in place.
			if (!data.nImage) {
				imageView.setEnabled (false);
			} else {
				
				string m_ImagePath = STRING_IMAGE_PATH + data.nImagePath;
				m_ImagePath = Code_Tools.fullPath (m_ImagePath);
				Texture2D image = (Texture2D)Resources.Load (m_ImagePath, typeof(Texture2D));
				if (image == null) {
					Debug.Log ("Not Found imagepath:" + m_ImagePath);
					imageView.setEnabled (false);
					imageView.image = null;
				} else {
					imageView.setEnabled (true);
					imageView.image = image;
					// Width keeps the aspect ratio at the current height, capped at container
					// width − 20. Example: a 400×200 image at height 100 gives 200; with a
					// 180-wide container it is capped at 160.
					float ratio = (float)image.width / image.height;
					float lenRatio = Mathf.Min (ratio * imageView.positionAndSize.height, m_Container_Panel [m_CurPanelIndex].rect.width - 20f);
					
					imageView.setWidth (lenRatio);
				
					imageView.setY (tempY);
				
					tempY = tempY + imageView.positionAndSize.height + blank;
					
				}
			}
			
				
			
			//================================set Answers == == ==
			blank = 10f * ScreenSize.y / 480f;
			// Answer spacing scales with screen height: 10 at 480 pixels, 20 at 960. Only the
			// first nAnswerNum answers are shown. Each row advances the cursor by the taller of
			// its label and button. Example: cursor 100, label 30, button 40, gap 10 → 150.
			string[] answerString = new string[4]{data.nAnswer0,data.nAnswer1,data.nAnswer2,data.nAnswer3};
			for(int i = 0; i < 4; i ++)
			{
				iGUILabel label = labels[i];
				iGUIButton button = buttons1[i];
				string contT = answerString[i];
				
				label.setWidth(
					m_Container_Panel[m_CurPanelIndex].rect.width
						- label.positionAndSize.x - 20f); //20 right blank
				
				if(i < data.nAnswerNum)
				{
					label.setEnabled(true);
					button.setEnabled(true);
					
					button.setY(tempY);
					label.setY(tempY);
					label.label.text = contT;
					label.collapseHeight();
					
					float tempLableY = tempY + label.rect.height + blank;
					float tempButtonY = tempY + button.positionAndSize.height + blank;
					tempY = tempLableY > tempButtonY ?  tempLableY : tempButtonY;
				}
				else
				{
					label.setEnabled(false);
					button.setEnabled(false);
				}
			}
			
			// Content height equals the final cursor; MovingVertical derives its scroll limit from
			// this height.
			container.setHeight (tempY);
		}
	}
	
	/// <summary>
	/// While a slide animation runs, touch input is ignored. Vertical inertia is processed
	/// independently of both.
	/// </summary>
	void Update ()
	{
		if (!m_MoveHorizontal) {
			
			switch (Code_WrittenScene_link.nTouchState) {
			case 0://Cancle
				On_TouchCancle ();
				break;
			case 1://Down
				On_TouchDown ();
				break;
			case 2://Move
				On_TouchMove ();
				break;
			case 3://Up
				On_TouchUp ();
				break;
			}
		} else {
			MovingHorizontal ();
		}
		if (m_MoveVertical) {
			MovingVertical ();
		}
	}
	
	//控制容器居中 转入下个容器
	void ReSetPanel ()
	{
		iGUISlidePanel panel;
		iGUIContainer container;
		// Reaching slot 0 means prev() has already lowered curIndex. Rotating right makes the old
		// left panel the centre, and the old right panel becomes the new left slot, refilled with
		// curIndex − 1. The branch for slot 2 mirrors this with curIndex + 1.
		if (m_CurPanelIndex == 0) {
			//order panel
			panel = m_Panel [2];
			m_Panel [2] = m_Panel [1];
			m_Panel [1] = m_Panel [0];
			m_Panel [0] = panel;
			//order container
			container = m_Container_Panel [2];
			m_Container_Panel [2] = m_Container_Panel [1];
			m_Container_Panel [1] = m_Container_Panel [0];
			m_Container_Panel [0] = container;
			//reset data in panel 0
			addTopic (0, Code_Written_Topic.getInstance.curIndex - 1);
		} else if (m_CurPanelIndex == 2) {
			//order panel
			panel = m_Panel [0];
			m_Panel [0] = m_Panel [1];
			m_Panel [1] = m_Panel [2];
			m_Panel [2] = panel;
			//order container
			container = m_Container_Panel [0];
			m_Container_Panel [0] = m_Container_Panel [1];
			m_Container_Panel [1] = m_Container_Panel [2];
			m_Container_Panel [2] = container;
			//reset data in panel 2
			addTopic (2, Code_Written_Topic.getInstance.curIndex + 1);
		}
		
		
		// Slots snap to −W, 0 and +W plus the resting offset, and every container's scroll is
		// reset to the top.
		for (int i = 0; i < 3; i++) {
			m_Panel [i].setX ((i - 1) * ScreenSize.x + m_PanelOffsetX);
			m_Container_Panel [i].setY (0);
		}
		
		m_CurPanelIndex = 1;
		
		setFavButtonImage (Code_Written_Topic.getInstance.Contains_Fav ());
		
		m_Explain = false;
		Code_Tools.setImage (_Button_Explain, STRING_EXPLAIN_NORMAL, STRING_EXPLAIN_PUSHED);
		
		TopicData data = Code_Written_Topic.getInstance.curData;
		
		// The explain button is handled only for language 0. Types 5 and 6 allow explanations only
		// after submitting; other types allow them once the current question is answered. Other
		// languages keep the button as Start left it.
		if(GameConfig.nLanguage == 0)
		{
			if(Code_Written_Topic.getInstance.writtenType == 6 || Code_Written_Topic.getInstance.writtenType == 5)
			{
				if(Code_Written_Topic.getInstance.sumbit)
				{
					_Button_Explain.setEnabled(true);
				}
				else
				{
					_Button_Explain.setEnabled(false);
				}
			}
			else
			{
				if (data.nAnswerCur != -1) {
					_Button_Explain.setEnabled (true);
				} else {
					_Button_Explain.setEnabled (false);
				}
			}
		}
		
		// The centre slot is always redrawn; a side slot is redrawn only if its topic exists.
		// Out-of-range side slots keep the state addTopic gave them.
		updateScrollView (1, data, Code_Written_Topic.getInstance.curIndex, false);
	
		if (Code_Written_Topic.getInstance.curIndex > 0) {
			data = Code_Written_Topic.getInstance.dataByIndex (
				Code_Written_Topic.getInstance.curIndex - 1);
			updateScrollView (0, data, Code_Written_Topic.getInstance.curIndex - 1, false);
		}
		if (Code_Written_Topic.getInstance.curIndex < Code_Written_Topic.getInstance.Count - 1) {
			data = Code_Written_Topic.getInstance.dataByIndex (Code_Written_Topic.getInstance.curIndex + 1);
			updateScrollView (2, data, Code_Written_Topic.getInstance.curIndex + 1, false);
		}
	}
	
	
	void setVerticalEnabled (bool isEnabled)
	{
	}
	
	float m_MoveVerticalSpeed = 0f;
	bool m_MoveVertical = false;
	
	/// <summary>
	/// Spring-back with friction. Example: a container 800 tall in a 500 panel gives min_y = -300.
	/// Past either limit, the speed becomes a fifth of the overshoot, pulling the content back.
	/// Each frame the speed decays by 10%, e.g. 20 → 18 → 16.2. Once it falls below 0.1, the motion
	/// stops and the position is clamped into range.
	/// </summary>
	void MovingVertical ()
	{
		float bottomBlank = 0f;
		float min_y = 0f;

		min_y = -(m_Container_Panel [m_CurPanelIndex].rect.height - m_Panel [m_CurPanelIndex].rect.height + bottomBlank);
		Debug.Log ("min_y = " + min_y);

		if (m_Container_Panel [m_CurPanelIndex].positionAndSize.y >= bottomBlank) {
			m_MoveVerticalSpeed = (bottomBlank - m_Container_Panel [m_CurPanelIndex].positionAndSize.y) / 5f;
		} else if (m_Container_Panel [m_CurPanelIndex].positionAndSize.y <= min_y) {
			m_MoveVerticalSpeed = (min_y - m_Container_Panel [m_CurPanelIndex].positionAndSize.y) / 5f;
		}
		
		if (System.Math.Abs (m_MoveVerticalSpeed) < 0.1f) {
			m_MoveVerticalSpeed = 0;
			m_MoveVertical = false;
			
			if (m_Container_Panel [m_CurPanelIndex].positionAndSize.y > bottomBlank) {
				m_Container_Panel [m_CurPanelIndex].setY (bottomBlank);
			} else if (m_Container_Panel [m_CurPanelIndex].positionAndSize.y < min_y) {
				m_Container_Panel [m_CurPanelIndex].setY (min_y);
			}
		} else {
			float tempY = 0;
			// Positions with magnitude under 2 are treated as fractions of the panel height: they
			// are scaled to pixels here, and results under 2 are divided back below.
			if(System.Math.Abs(m_Container_Panel[m_CurPanelIndex].positionAndSize.y) < 2f)
			{
				tempY = m_Container_Panel[m_CurPanelIndex].positionAndSize.y 
						* m_Panel[m_CurPanelIndex].positionAndSize.height;
			}
			else
			{
				tempY = m_Container_Panel[m_CurPanelIndex].positionAndSize.y;
			}
			if(System.Math.Abs(tempY + m_MoveVerticalSpeed) < 2f)
			{
			m_Container_Panel [m_CurPanelIndex].setY ((tempY + m_MoveVerticalSpeed) / 
			                                          m_Panel[m_CurPanelIndex].positionAndSize.height);
			}
			else
			{
				m_Container_Panel[m_CurPanelIndex].setY(tempY + m_MoveVerticalSpeed);
			}
			m_MoveVerticalSpeed = m_MoveVerticalSpeed * 0.9f;
		}
	}
	
	/// <summary>
	/// The slide ends when the target panel's x is within [0, 2·m_Speed]; until then all three
	/// panels step m_Speed toward zero. Example: speed 32, x = 100 → 68 → 36 → 4 → ReSetPanel snaps
	/// the layout.
	/// </summary>
	void MovingHorizontal ()
	{
		float tempX = m_Speed;
		
		Rect tempRect = m_Panel [m_CurPanelIndex].positionAndSize;
		
		if (tempRect.x - tempX >= -tempX && tempRect.x - tempX <= tempX) {
			
			setVerticalEnabled (true);
			ReSetPanel ();
			m_MoveHorizontal = false;
			
		} else if (tempRect.x - tempX > 0f) {
			for (int i = 0; i < 3; i++) {
				Rect rect = m_Panel [i].positionAndSize;
				rect.x -= tempX;
				m_Panel [i].setPositionAndSize (rect);
			}
		} else {
			for (int i = 0; i < 3; i++) {
				Rect rect = m_Panel [i].positionAndSize;
				rect.x += tempX;
				m_Panel [i].setPositionAndSize (rect);
			}
		}
	}
	
	/// <summary>
	/// At the first topic this falls back to a snap-back slide. Otherwise the topic index moves
	/// before the animation, so ReSetPanel sees the new curIndex. The not-done search also restarts
	/// from 0.
	/// </summary>
	void MoveToPrev ()
	{
		if (Code_Written_Topic.getInstance.curIndex <= 0) {
			MoveToCur ();
			return;
		}
		m_StartIndex = 0;
		m_MoveHorizontal = true;
		m_CurPanelIndex = 0;
		Code_Written_Topic.getInstance.prev ();
	}
	
	/// <summary>
	/// Mirror of MoveToPrev for the last topic and slot 2.
	/// </summary>
	void MoveToNext ()
	{
		if (Code_Written_Topic.getInstance.curIndex >= Code_Written_Topic.getInstance.Count - 1) {
			MoveToCur ();
			return;
		}
		m_StartIndex = 0;
		m_MoveHorizontal = true;
		m_CurPanelIndex = 2;
		
		Code_Written_Topic.getInstance.next ();
	}
	
	/// <summary>
	/// Slides the panels back to the centre without changing topic.
	/// </summary>
	void MoveToCur ()
	{
		m_MoveHorizontal = true;
		m_CurPanelIndex = 1;
	}
	
	/// <summary>
	/// Strict comparisons: a touch exactly on an edge counts as outside.
	/// </summary>
	bool isInRect (Vector2 vec, Rect rect)
	{
		if (vec.x > rect.xMin && vec.x < rect.xMin + rect.width
		    && vec.y > rect.yMin && vec.y < rect.yMin + rect.height) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Touch y is flipped from bottom-left to top-left origin. Each enabled panel's buttons are
	/// offset by the panel position. Scanning a panel stops at its first button lying off-screen
	/// horizontally. A hit on an enabled answer button sets m_IsOnButton, so the touch is not
	/// treated as a drag.
	/// </summary>
	void adjustAnswers (Vector2 touchVec)
	{//初始坐标是左下角，转换为屏幕坐标
		touchVec.y = ScreenSize.y - touchVec.y;
		for(int i = 0; i < 3; i ++)
		{
			if(!m_Panel[i].enabled){ continue; }
			Rect rect_panel = m_Panel[i].rect;
			iGUIButton[] buttons = m_Container_Panel[i].GetComponentsInChildren<iGUIButton>();
			for(int a = 0; a < buttons.Length; a ++)
			{
				Rect rect_button = buttons[a].rect;
				rect_button.x = rect_button.x + rect_panel.x;
				rect_button.y = rect_button.y + rect_panel.y;
				if(rect_button.x > ScreenSize.x){ break; }
				if(rect_button.x + rect_button.width < 0){ break; }
				if(!buttons[a].enabled){ continue; }
				if(isInRect(touchVec, rect_button))
				{
					m_IsOnButton = true;
					return;
				}
			}
		}
	}
	
	Rect absoluteRect (Rect rect, Vector2 scale)
	{
		return new Rect(){
			x = rect.x * ScreenSize.x * scale.x,
			y = rect.y * ScreenSize.y * scale.y,
			width = rect.width * ScreenSize.x * scale.x,
			height = rect.height * ScreenSize.y * scale.y
		};
	}
	

	
	
	/// <summary>
	/// Hit-tests the fixed top buttons against the rects cached in Start, after the same y flip as
	/// adjustAnswers.
	/// </summary>
	void adjustButtons (Vector2 touchVec)
	{
		m_IsOnButton = false;
		
		//初始坐标是左下角，转换为屏幕坐标
		touchVec.y = ScreenSize.y - touchVec.y;

		if(isInRect(touchVec, m_RectFav))
		{
			m_IsOnButton = true;
		}
		else if(isInRect(touchVec, m_RectMenu))
		{
			m_IsOnButton = true;
		}
		else if(isInRect(touchVec, m_RectNotDone))
		{
			m_IsOnButton = true;
		}
		else if(isInRect(touchVec, m_RectReturn))
		{
			m_IsOnButton = true;
		}
	}

	void On_TouchCancle ()
	{
	}

	/// <summary>
	/// Set on touch down and kept through move and up, so a gesture that starts on a button never
	/// scrolls or slides.
	/// </summary>
	bool m_IsOnButton = false;

	/// <summary>
	/// The drag direction is chosen on the first move sample and then held for the rest of the
	/// gesture.
	/// </summary>
	public enum Written_MoveMode{
		MOVE_NO         = 0,
		MOVE_HORIZONTAL = 1,
		MOVE_VERTICAL   = 2
	}
	Written_MoveMode m_MoveMode = Written_MoveMode.MOVE_NO;

	/// <summary>
	/// An open popup or table, or a touch on a button, blocks dragging. Otherwise any running
	/// vertical inertia is stopped and both stored touch points are reset to this position.
	/// </summary>
	void On_TouchDown ()
	{
		Vector2 vec = new Vector2 (Code_WrittenScene_link.nVector2.x, 
								   Code_WrittenScene_link.nVector2.y);

		adjustButtons (vec);

		if (!m_IsOnButton) {
			adjustAnswers (vec);
		}

		if (Code_Written_PopUp.getInstance.enabled || Code_Written_Tables.getInstance.enabled ||
			m_IsOnButton) {
			m_MoveMode = Written_MoveMode.MOVE_NO;
			return;
		}
		
		m_MoveMode = Written_MoveMode.MOVE_NO;
		
		if (m_MoveHorizontal) {
			return;
		}
		
		m_MoveVertical = false;
		m_Vector_TouchDown.x = vec.x;
		m_Vector_TouchDown.y = vec.y;
		m_Vector_TouchLast = m_Vector_TouchDown;

	}
	
	/// <summary>
	/// The direction is locked on the first delta: vertical if |dy| &gt; |dx|, otherwise
	/// horizontal, so ties go horizontal. Touch y grows upward, so the container y is lowered by
	/// dy. Example: a finger moving up 15 shifts the content up 15. Horizontal drags move all three
	/// panels by dx.
	/// </summary>
	void On_TouchMove ()
	{
		if (Code_Written_PopUp.getInstance.enabled || Code_Written_Tables.getInstance.enabled ||
			m_IsOnButton) {
			m_MoveMode = Written_MoveMode.MOVE_NO;
			return;
		}
		
		if (m_MoveHorizontal) {
			return;
		}
		
		Vector2 curVec = new Vector2 (Code_WrittenScene_link.nVector2.x, 
									  Code_WrittenScene_link.nVector2.y);
		Vector2 offsetVec = curVec - m_Vector_TouchLast;
		
		offsetVec = curVec - m_Vector_TouchLast;

		m_Vector_TouchLast = curVec;
		
		if (m_MoveMode == Written_MoveMode.MOVE_NO) {
			if (System.Math.Abs (offsetVec.x) < System.Math.Abs (offsetVec.y)) {
				m_MoveMode = Written_MoveMode.MOVE_VERTICAL;
			} else {
				m_MoveMode = Written_MoveMode.MOVE_HORIZONTAL;
				setVerticalEnabled (false);
			}
		}
		
		if (m_MoveMode == Written_MoveMode.MOVE_VERTICAL) {
			Rect tempPanelRect = m_Container_Panel [m_CurPanelIndex].positionAndSize;
			float y = tempPanelRect.y;
			y -= offsetVec.y;
			tempPanelRect.y = y;
			m_Container_Panel [m_CurPanelIndex].setPositionAndSize (tempPanelRect);
		} else {
			for (int i = 0; i < 3; i++) {
				Rect tempRect = m_Panel [i].positionAndSize;
				tempRect.x += offsetVec.x;
				m_Panel [i].setPositionAndSize (tempRect);
			}
		}
	}

	/// <summary>
	/// True while a slide animation runs; it blocks all touch handling until MovingHorizontal calls
	/// ReSetPanel.
	/// </summary>
	bool m_MoveHorizontal = false;
	/// <summary>
	/// Resetting nTouchState to 0 makes later frames go to On_TouchCancle instead of repeating this
	/// release. A vertical release passes the last delta as velocity. A horizontal swipe needs at
	/// least min(W/3, 200): e.g. 160 on a 480-wide screen, 200 on a 1024-wide one. Right goes to
	/// the previous topic, left to the next, and anything shorter snaps back.
	/// </summary>
	void On_TouchUp ()
	{
		if (Code_Written_PopUp.getInstance.enabled || Code_Written_Tables.getInstance.enabled
			|| m_IsOnButton) {
			m_MoveMode = Written_MoveMode.MOVE_NO;
			return;
		}
		
		if (m_MoveHorizontal) {
			return;	
		}
		Code_WrittenScene_link.nTouchState = 0;
		if (m_MoveMode == Written_MoveMode.MOVE_NO) {
			return;	
		}

		Vector2 curVec = new Vector2 (Code_WrittenScene_link.nVector2.x, 
									  Code_WrittenScene_link.nVector2.y);
		
		if (m_MoveMode == Written_MoveMode.MOVE_VERTICAL) {
			m_MoveVerticalSpeed = -(curVec - m_Vector_TouchLast).y;
			m_MoveVertical = true;
			return;
		}
		
		Code_WrittenScene_link.nTouchState = 0;
		Vector2 offsetVec = curVec - m_Vector_TouchDown;
		
		
		Debug.Log ("offsetVec.x =" + offsetVec.x);
		float tempDeltX = Mathf.Min (ScreenSize.x / 3f, 200f);

		if (System.Math.Abs (offsetVec.x) < tempDeltX) {
			MoveToCur ();
		} else if (offsetVec.x > 0) {
			MoveToPrev ();
		} else {
			MoveToNext ();
		}

	}
	
	/// <summary>
	/// Starting index for the next not-done search; it is reset to 0 whenever an answer is chosen
	/// or the topic changes by swipe.
	/// </summary>
	public int m_StartIndex = 0;
	
	/// <summary>
	/// Acts on the container in slot m_CurPanelIndex. All four buttons are reset and the chosen one
	/// is pushed, and the choice is stored through alterTopicData. Exam mode just updates the error
	/// list. Practice mode locks the container, marks right and wrong as in updateScrollView, and
	/// reports the result to the popup counters. In practice mode the pushed image is then replaced
	/// by the right or error image.
	/// </summary>
	public void On_ClickAnswer (int index)
	{
		m_StartIndex = 0;
		
		iGUIContainer container = m_Container_Panel [m_CurPanelIndex];
		iGUILabel[] labels = new iGUILabel[4];
		iGUIButton[] buttons = new iGUIButton[4];
		iGUILabel[] names = container.GetComponentsInChildren<iGUILabel> ();
		foreach(iGUILabel name in names)
		{
			switch (name.variableName)
			{
			case "label_index":
				continue;
			case "label_topic":
				continue;
			case "label_0":
				labels[0] = name;
				continue;
			case "label_1":
				labels[1] = name;
				continue;
			case "label_2":
				labels[2] = name;
				continue;
			case "label_3":
				labels[3] = name;
				continue;
			}
		}
		
		iGUIButton[] buttons0 = container.GetComponentsInChildren<iGUIButton> ();
		for(int i = 0; i < 4; i ++)
		{
			iGUIButton button = buttons0[i];
			switch (button.variableName)
			{
			case "button_0":
				buttons[0] = button;
				break;
			case "button_1":
				buttons[1] = button;
				break;
			case "button_2":
				buttons[2] = button;
				break;
			case "button_3":
				buttons[3] = button;
				break;
			}
		}
		

		for (int i = 0; i < 4; i ++) {
			Code_Tools.setImage (buttons [i], STRING_NORMAL, STRING_NORMAL);
		}
		Code_Tools.setImage (buttons [index], STRING_PUSHED, STRING_PUSHED);
		
		TopicData data = Code_Written_Topic.getInstance.curData;
		data.nAnswerCur = index;
		Code_Written_Topic.getInstance.alterTopicData (data);
		if(Code_Written_Topic.getInstance.exam)
		{
			if(data.nAnswerIndex == index)
			{
				Code_Written_Topic.getInstance.remove_Error();
			}
			else
			{
				Code_Written_Topic.getInstance.add_Error();
			}
		}
		else
		{
		
		
			if(GameConfig.nLanguage == 0)
			{
				_Button_Explain.setEnabled(true);
			}
			container.passive = true;
			if (data.nAnswerIndex == index) {
				Code_Tools.setImage (buttons [index], STRING_RIGHT);
				labels [index].labelColor = Color.green;
				
				Code_Written_PopUp.getInstance.addRight();
				Code_Written_Topic.getInstance.remove_Error();
			} else {
				Code_Tools.setImage (buttons [index], STRING_ERROR);
				Code_Tools.setImage (buttons [data.nAnswerIndex], STRING_RIGHT);
				labels [data.nAnswerIndex].labelColor = Color.green;
				labels [index].labelColor = Color.red;
				
				Code_Written_PopUp.getInstance.addError();
				Code_Written_Topic.getInstance.add_Error();
			}
		}
	}
	
	/// <summary>
	/// A favourite topic shows the refav image pair, others the fav pair.
	/// </summary>
	public void setFavButtonImage (bool isfav)
	{
		if (isfav) {
			Code_Tools.setImage (m_Button_Fav, STRING_REFAV_PUSHED, STRING_REFAV_NORMAL);
		} else {
			Code_Tools.setImage (m_Button_Fav, STRING_FAV_NORMAL, STRING_FAV_PUSHED);
		}
	}
	
	/// <summary>
	/// Toggles the current topic in the favourites and updates the button to match.
	/// </summary>
	public void OnFav ()
	{
		if (Code_Written_Topic.getInstance.Contains_Fav ()) {
			Code_Written_Topic.getInstance.remove_Fav ();
			setFavButtonImage (false);
		} else {
			Code_Written_Topic.getInstance.add_Fav ();
			setFavButtonImage (true);
		}
	}
	
	
	/// <summary>
	/// Repeated presses walk forward through unanswered topics from m_StartIndex. Example: gaps at
	/// 3 and 7 give 3, then 7; a search result of -1 jumps to topic 0. The layout is then rebuilt
	/// around the chosen topic.
	/// </summary>
	public void On_JumpToNotDone ()
	{
		int TopicIndex = Code_Written_Topic.getInstance.getNextNotDoneIndex (m_StartIndex);
		if(TopicIndex == -1){ TopicIndex = 0; }	
		Code_Written_Topic.getInstance.curIndex = TopicIndex;
		m_StartIndex = TopicIndex + 1; 
		
		initLayer ();
	}
	
	/// <summary>
	/// Reset to false by ReSetPanel, so every topic change leaves explain mode.
	/// </summary>
	bool m_Explain = false;
	/// <summary>
	/// Toggles the centre slot between the explanation and the question, and swaps the button image
	/// to match.
	/// </summary>
	public void On_Explain ()
	{
		m_Explain = !m_Explain;
		if (m_Explain) {
			Code_Tools.setImage (_Button_Explain, STRING_TOPIC_NORMAL, STRING_TOPIC_PUSHED);
		} else {
			Code_Tools.setImage (_Button_Explain, STRING_EXPLAIN_NORMAL, STRING_EXPLAIN_PUSHED);
		}

		if (m_Explain) {
			TopicData data = Code_Written_Topic.getInstance.dataByIndex (
				Code_Written_Topic.getInstance.curIndex);
			updateScrollView (1, data, Code_Written_Topic.getInstance.curIndex, true);
		} else {
			TopicData data = Code_Written_Topic.getInstance.dataByIndex (
				Code_Written_Topic.getInstance.curIndex);
			updateScrollView (1, data, Code_Written_Topic.getInstance.curIndex, false);
		}
	}
	


	/// <summary>
	/// Remaining exam time, starting at 45:00.
	/// </summary>
	int time_minute = 45;
	int time_second = 0;
	/// <summary>
	/// Runs every 0.5 s and pauses while a popup or table is open. Each call blinks the colon, but
	/// a second is subtracted only on every second call. Example: 44:07 shows the digits 4, 4, 0,
	/// 7. After submitting, or when 00:00 is reached, the clock turns green and the colon stays
	/// lit; reaching zero also auto-submits and stops the repeating call.
	/// </summary>
	public void updateTime ()
	{
		if (Code_Written_PopUp.getInstance.enabled || Code_Written_Tables.getInstance.enabled) {
			return;
		}
		
		if (Code_Written_Topic.getInstance.sumbit) {
			Code_Tools.setImage (m_ImageMinuteDecade, STRING_NUMBER_GREEN + (time_minute / 10));
			Code_Tools.setImage (m_ImageMinuteUnit, STRING_NUMBER_GREEN + (time_minute % 10));
			Code_Tools.setImage (m_ImageSecondDecade, STRING_NUMBER_GREEN + (time_second / 10));
			Code_Tools.setImage (m_ImageSecondUnit, STRING_NUMBER_GREEN + (time_second % 10));
			Code_Tools.setImage (m_ImageTimer, STRING_TIMER_GREEN);
			m_ImageTimer.setEnabled (true);
			
			CancelInvoke ();
		} else {
			m_TimerCount ++;
			m_ImageTimer.setEnabled (!m_ImageTimer.enabled);
			
			if (m_TimerCount % 2 != 0) {
				return;	
			}
		
			if (time_second == 0) {
				if (time_minute == 0) {
					iGUICode_Written_Scene.getInstance ().button_sumbit_ClickUp (null);
					CancelInvoke ();
					Code_Tools.setImage (m_ImageMinuteDecade, STRING_NUMBER_GREEN + 0);
					Code_Tools.setImage (m_ImageMinuteUnit, STRING_NUMBER_GREEN + 0);
					Code_Tools.setImage (m_ImageSecondDecade, STRING_NUMBER_GREEN + 0);
					Code_Tools.setImage (m_ImageSecondUnit, STRING_NUMBER_GREEN + 0);
					Code_Tools.setImage (m_ImageTimer, STRING_TIMER_GREEN);
					m_ImageTimer.setEnabled (true);
					return;
				} else {
					time_minute --;
					time_second = 59;
				}
				
			
			} else {
				time_second --;
			}
			
			
			Code_Tools.setImage (m_ImageMinuteDecade, STRING_NUMBER_RED + (time_minute / 10));
			Code_Tools.setImage (m_ImageMinuteUnit, STRING_NUMBER_RED + (time_minute % 10));
			Code_Tools.setImage (m_ImageSecondDecade, STRING_NUMBER_RED + (time_second / 10));
			Code_Tools.setImage (m_ImageSecondUnit, STRING_NUMBER_RED + (time_second % 10));
			Code_Tools.setImage (m_ImageTimer, STRING_TIMER_RED);
		}
	}
}
