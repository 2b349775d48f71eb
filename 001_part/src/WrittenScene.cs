/*
 * Runs a screen that pages through written multiple-choice topics held by WrittenTopics. Three
 * topic containers sit side by side: slot 0 holds the previous topic, slot 1 the current one and
 * slot 2 the next. Update polls touch state from Code_WrittenScene_link each frame. A horizontal
 * drag moves all three containers, a release starts a snap animation, and ReSetPanel then rotates
 * the slots and refills them. Answer taps, the explain button and, in exam modes, a half-second
 * countdown timer read and write topic data through WrittenTopics and report results to
 * WrittenPopUp.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System;

public class WrittenScene : MonoBehaviour
{
    /// <summary>
    /// Handles to one topic container's children, filled by getContainerTopic from child object
    /// names; any child whose name is not found leaves its field null.
    /// </summary>
    public struct ContainerTopic
    {
        public iGUIScrollView nScrollView;
        public iGUILabel nIndex;
        public iGUILabel nTopic;
        public iGUILabel nRight;
        public iGUILabel[] nAnsers;
        public iGUIImage nImage;
        public iGUIButton[] nButtons;
        public iGUIButton nButtonSure;
        public iGUIImage nImageAdjust;
    }

    /// <summary>
    /// Touch gesture state. MOVE_VERTICAL is set on an accepted touch-down and means the direction
    /// is not yet decided; the first move turns it into MOVE_HORIZONTAL or MOVE_NO.
    /// </summary>
    public enum MoveMode
    {
        MOVE_NO,
        MOVE_HORIZONTAL,
        MOVE_VERTICAL
    }

    /// <summary>
    /// Explain button cycle: TYPE_NULL is ungraded, TYPE_SUMBIT is graded with the question shown,
    /// and TYPE_EXPLAIN is graded with the explanation text shown in place of the question.
    /// </summary>
    public enum ExplainType
    {
        TYPE_NULL,
        TYPE_SUMBIT,
        TYPE_EXPLAIN
    }


    // main containers
    public iGUIContainer _Container;
    public iGUIContainer _Container_0;
    public iGUIContainer _Container_1;
    public iGUIContainer _Container_2;
    // children of main containers
    public iGUIImage _Image_Background;
    public iGUIButton _Button_Return;
    public iGUIButton _Button_Fav;
    public iGUIButton _Button_Explain;
    public iGUIButton _Button_Menu;
    public iGUIButton _Button_NotDone;
    public iGUIContainer _Container_Clock;
    public iGUIImage _Image_MinuteDecade;
    public iGUIImage _Image_MinuteUnit;
    public iGUIImage _Image_SecondDecade;
    public iGUIImage _Image_SecondUnit;
    public iGUIImage _Image_Timer;
    public iGUIImage _Image_Clock;

    // for inner using
    private iGUIContainer[] _Container_Topics = null;		// the middle container show current
    /// <summary>
    /// Indexed by the original container (_Container_0, 1, 2) and never rotated; Update only locks
    /// or unlocks all three together, so their order does not matter.
    /// </summary>
    private iGUIScrollView[] _ScrollViews = new iGUIScrollView[3];
    /// <summary>
    /// Parallel to _Container_Topics by slot and rotated along with it; a null entry means that
    /// slot has no running animated image.
    /// </summary>
    private DrawAnimation[] m_DrawAnimation = new DrawAnimation[3];

    /// <summary>
    /// Topic index from which the next "not done" search starts; navigating with a swipe resets it
    /// to 0.
    /// </summary>
    public int m_StartIndex = 0;

    /// <summary>
    /// Camera pixel size, read once in Start; it drives slot spacing, container width, swipe
    /// thresholds and the snap speed.
    /// </summary>
    private Vector2 m_ScreenSize;
    /// <summary>
    /// Resting x of the centre slot, taken from container 0 before any repositioning; the side
    /// slots rest one screen width to the left and to the right of it.
    /// </summary>
    private float m_fContainerX;



    private static string STRING_IMAGE_PATH = "TopicBank/Images/";
    private static string STRING_GIF_PATH = "TopicBank/Gifs/";

    private static string STRING_NORMAL = "Written/cleck_normal";
    private static string STRING_PUSHED = "Written/cleck_pushed";

    private static string STRING_ANSWER_NORMAL = "Written/written_answer_orange";
    private static string STRING_ANSWER_PUSHED = "Written/written_answer_blue";

    private static string STRING_EXPLAIN_PUSHED = "Written/button_explain_orange";
    private static string STRING_EXPLAIN_NORMAL = "Written/button_explain_blue";

    private static string STRING_TOPIC_PUSHED = "Written/button_topic_orange";
    private static string STRING_TOPIC_NORMAL = "Written/button_topic_blue";

    private static string STRING_RIGHT = "Written/witten_right";
    private static string STRING_ERROR = "Written/witten_error";

    private static string STRING_NUMBER_RED = "Number/NumberOrange/numberorange";
    private static string STRING_NUMBER_GREEN = "Number/NumberBlue/numberblue";

    private static string STRING_TIMER_RED = "Number/NumberOrange/colon_orange";
    private static string STRING_TIMER_GREEN = "Number/NumberBlue/colon_blue";

    private static string STRING_FAV_NORMAL = "Written/button_fav_orange";
    private static string STRING_FAV_PUSHED = "Written/button_fav_blue";

    private static string STRING_REFAV_NORMAL = "Written/button_refav_orange";
    private static string STRING_REFAV_PUSHED = "Written/button_refav_blue";

    private MoveMode m_MoveMode;

    /// <summary>
    /// True while MovingHorizontal is animating the slots toward their resting place; touch
    /// handling is skipped for that time.
    /// </summary>
    private bool m_MoveHorizontal = false;		// have hor-moving
    private Vector2 m_Vector_TouchDown = new Vector2();
    private Vector2 m_Vector_TouchLast = new Vector2();
    /// <summary>
    /// Slot that the running snap animation brings to the centre: 0 for the previous topic, 1 to
    /// stay on the current one, 2 for the next.
    /// </summary>
    private int m_ShowContainer_Index = 1;    // current show container

    /// <summary>
    /// Controls the button image and the container content, and Update hides animated images while
    /// this is TYPE_EXPLAIN.
    /// </summary>
    private ExplainType m_ExplainType;    // 当前题解状态

    // current scene instance
    private static WrittenScene instance = null;

    // singleton
    public static WrittenScene getInstance
    {
        get { return instance; }
    }


    /// <summary>
    /// Remaining exam time, counted down from 45:00 by updateTime.
    /// </summary>
    int time_second = 00;
    int time_minute = 45;
    /// <summary>
    /// Counts updateTime calls; the clock drops one second only on every second call, because the
    /// calls come every 0.5 s.
    /// </summary>
    int m_TimerCount = 0; // 闪烁计数器

    // initialization...
    	void Awake()
	{
        // Published here so other scripts can reach this scene through getInstance from Awake
        // onward.
        instance = this;

        // Starting slot order; after this, the array is the only place that records which
        // container sits at which position.
        _Container_Topics = new iGUIContainer[] { _Container_0, _Container_1, _Container_2 };

        Code_Tools.setImage(_Image_Background, "Common/window_middle");
        Code_Tools.setImage(_Button_Explain, "Written/written_answer", true);
        Code_Tools.setImage(_Button_Return, "Common/return", true);
        Code_Tools.setImage(_Button_Menu, "Written/button_menu", true);
        Code_Tools.setImage(_Button_Fav, "Written/button_fav", true);
        Code_Tools.setImage(_Button_NotDone, "Written/button_notDone_orange", "Written/button_notDone_blue");
        Code_Tools.setImage(_Image_Clock, "Number/clock");
        Code_Tools.setImage(_Image_MinuteDecade, "Number/NumberBlue/numberblue4");
        Code_Tools.setImage(_Image_MinuteUnit, "Number/NumberBlue/numberblue5");
        Code_Tools.setImage(_Image_SecondDecade, "Number/NumberBlue/numberblue0");
        Code_Tools.setImage(_Image_SecondUnit, "Number/NumberBlue/numberblue0");
        Code_Tools.setImage(_Image_Timer, "Number/NumberBlue/colon_blue");
        // Every button inside each topic container gets the unchecked/checked image pair, so
        // answer buttons start unselected.
        for (int i = 0; i < 3; ++i)
        {
            iGUIButton[] buttons = _Container_Topics[i].GetComponentsInChildren<iGUIButton>();
            for (int n = 0; n < buttons.Length; ++n)
            {
                Code_Tools.setImage(buttons[n], STRING_NORMAL, STRING_PUSHED);
            }
        }
    }

// activate
	void Start()
	{
        m_MoveMode = MoveMode.MOVE_NO;
        m_MoveHorizontal = false;
        // Takes the pixel size from the camera tagged MainCamera instead of Screen, so layout
        // follows that camera.
        Camera camera = GameObject.FindGameObjectWithTag("MainCamera").camera;
        m_ScreenSize = new Vector2(camera.pixelWidth, camera.pixelHeight);
        // Must be read before updateContainerPos moves container 0 off to the left; otherwise the
        // resting x would be a screen width too far left.
        m_fContainerX = _Container_Topics[0].rect.x;
        updateContainerPos();
        
        // Each container is laid out once here; later calls only reuse these positions and sizes.
        initContainerPos(_Container_0);
        initContainerPos(_Container_1);
        initContainerPos(_Container_2);
        initLayers();
        // Starts the countdown in exam modes; the explain state is then forced to TYPE_NULL after
        // initLayers has chosen one.
        setButtonEnabled();
        setButtonExplainType(ExplainType.TYPE_NULL);
        updateButtonFavType();
    }

    // init the three containers
    public void initLayers()
    {
        // Rebuilds the three slots around WrittenTopics.index, for example at start or after a
        // jump from the not-done button.
        TopicData data = WrittenTopics.getInstance.curData();
        // A topic counts as graded if it was submitted on its own or if the whole set was
        // submitted.
        if (data.nSumbit || WrittenTopics.getInstance.sumbit)
        {
            setButtonExplainType(ExplainType.TYPE_SUMBIT);
            updateButtonFavType();
        }
        else
        {
            setButtonExplainType(ExplainType.TYPE_NULL);
            updateButtonFavType();
        }

        // Puts the current topic back in the centre slot and the side slots at their resting
        // positions before they are filled.
        m_ShowContainer_Index = 1;

        updateContainerPos();
        // The slots may now hold other topics, so no animation is reused.
        m_DrawAnimation[0] = null;
        m_DrawAnimation[1] = null;
        m_DrawAnimation[2] = null;
        // addTopic hides a side slot when its index falls outside the topic list, e.g. slot 0 on
        // topic 0.
        addTopic(0, WrittenTopics.getInstance.index - 1);
        addTopic(1, WrittenTopics.getInstance.index);
        addTopic(2, WrittenTopics.getInstance.index + 1);
    }

    // according to the game type, set button enabled
    private void setButtonEnabled()
    {
        // 5是自我练习模式，6是强化训练模式
        if (GameConfig.nWrittenType == (int)WrittenType.Written_Exam || GameConfig.nWrittenType == (int)WrittenType.Written_Detection)
        {
            // Exam modes hide answers and favourites while the clock runs; the timer ticks every
            // 0.5 s so the colon can blink.
            _Button_Explain.setEnabled(false);
            _Button_Fav.setEnabled(false);
            _Button_NotDone.setEnabled(true);
            _Container_Clock.setEnabled(true);

            InvokeRepeating("updateTime", 0, 0.5f);
        }
        else
        {
            _Button_Explain.setEnabled(true);
            _Button_Fav.setEnabled(true);
            _Button_NotDone.setEnabled(false);
            _Container_Clock.setEnabled(false);
        }
    }

    void Update()
    {
        // Animated images play every frame unless the explanation is shown, because the
        // explanation text takes the image's place.
        if (m_ExplainType != ExplainType.TYPE_EXPLAIN)
        {
            for (int index = 0; index < m_DrawAnimation.Length; ++index)
            {
                if (m_DrawAnimation[index] != null)
                {
                    m_DrawAnimation[index].drawTexture();
                }
            }
        }
        else
        {
            for (int index = 0; index < m_DrawAnimation.Length; ++index)
            {
                if (m_DrawAnimation[index] != null)
                {
                    m_DrawAnimation[index].hideImage();
                }
            }
        }

        // Scroll views stay locked during a horizontal drag and during the snap, so a sideways
        // swipe does not also scroll the topic.
        if (m_MoveMode == MoveMode.MOVE_HORIZONTAL || m_MoveHorizontal)
        {
            for (int i = 0; i < 3; ++i)
            {
                _ScrollViews[i].isLocked = true;
            }
        }
        else
        {
            for (int i = 0; i < 3; ++i)
            {
                _ScrollViews[i].isLocked = false;
            }
        }

        // 横向移动， 这是竖向移动， 二者本质上是互斥的， 通过不同判定执行不同的函数
        if (!m_MoveHorizontal)
        {
            // Touch states 0 to 3 are cancel, down, move and up as set by Code_WrittenScene_link;
            // they are polled each frame, not pushed as events.
            switch (Code_WrittenScene_link.nTouchState)
            {
                case 0:
                    On_TouchCancle();
                    break;
                case 1:
                    On_TouchDown();
                    break;
                case 2:
                    On_TouchMove();
                    break;
                case 3:
                    On_TouchUp();
                    break;
            }
        }
        else
        {
            // While the snap runs, touch input is ignored and the slots move one step per frame.
            MovingHorizontal();
        }
    }


    // initial container position each -1 0 1
    private void initContainerPos(iGUIContainer container)
    {
        // get inner children
        ContainerTopic topic = getContainerTopic(container);       // in a topic
        
        // Layout of the other children is measured from the width of the number label.
        Rect indexRect = topic.nIndex.rect;
        // Registers this container's scroll view under its fixed index so Update can lock or
        // unlock it.
        if (container.Equals(_Container_0))
        {
            _ScrollViews[0] = topic.nScrollView;
        }
        else if (container.Equals(_Container_1))
        {
            _ScrollViews[1] = topic.nScrollView;
        }
        else if (container.Equals(_Container_2))
        {
            _ScrollViews[2] = topic.nScrollView;
        }

        // With the x of this copy set to 0, every offset below becomes just the number label's
        // width.
        indexRect.x = 0;

        // Shrinks the scroll view by 10 before it is placed at the container origin.
        topic.nScrollView.rect.height = topic.nScrollView.rect.height -10;
        topic.nScrollView.setPositionAndSize(new Rect(0, 0, 1, topic.nScrollView.rect.height));
        
        Rect rect = topic.nImage.rect;
        // The topic image is given a fixed height of 100; updateContainer later derives its width
        // from that height.
        topic.nImage.setPositionAndSize(new Rect(0.5f, 0, rect.width, 100));        

        rect = topic.nTopic.rect;
        // Topic and result labels start right after the number column and lose its width. Example:
        // number width 40 and label width 500 give x = 40 and width 460.
        topic.nTopic.setPositionAndSize(new Rect(indexRect.x + indexRect.width, rect.y, rect.width - indexRect.x - indexRect.width, rect.height));

        rect = topic.nRight.rect;
        topic.nRight.setPositionAndSize(new Rect(indexRect.x + indexRect.width, rect.y, rect.width - indexRect.x - indexRect.width, rect.height));

        // All four answer rows are required; a missing button or label found by name would leave a
        // null here.
        for (int i = 0; i < 4; ++i)
        {
            rect = topic.nAnsers[i].rect;
            // Answer text sits after the number column, the answer button and a 10 px gap.
            // Example: number width 40, button width 50 and label width 400 give x = 100 and width
            // 300.
            topic.nAnsers[i].setPositionAndSize(new Rect(indexRect.x + indexRect.width + topic.nButtons[i].rect.width + 10, rect.y, rect.width - indexRect.x - indexRect.width - topic.nButtons[i].rect.width - 10, rect.height));

            rect = topic.nButtons[i].rect;
            topic.nButtons[i].setPositionAndSize(new Rect(indexRect.x + indexRect.width, rect.y, rect.width, rect.height));
        }

        rect = topic.nButtonSure.rect;
        topic.nButtonSure.setPositionAndSize(new Rect(indexRect.x + indexRect.width, rect.y, rect.width, rect.height));
    }

    // return button: go to MainScene
    private void OnReturn(iGUIButton caller)
    {
        // Leaves the scene and loads the main scene.
        Code_Tools.LoadLevel(SceneName.nMainScene, false);
    }

    // fav button: add or delete fav-topic
    private void OnFav(iGUIButton caller)
    {
        // Toggles the current topic in the favourites, then refreshes the button image to match.
        if (WrittenTopics.getInstance.inFav())
        {
            WrittenTopics.getInstance.removeFav();
        }
        else
        {
            WrittenTopics.getInstance.addFav();
        }
        updateButtonFavType();
    }

    // explain-button: show the answer
    private void OnExplain(iGUIButton caller)
    {
        TopicData data = WrittenTopics.getInstance.curData();
        // First press grades the topic, later presses switch between the explanation and the
        // question; a single-answer tap also arrives here through OnAnswer.
        if (m_ExplainType  == ExplainType.TYPE_NULL)
        {
            setButtonExplainType(ExplainType.TYPE_SUMBIT);
            // The submitted flag is written back so that the grading survives paging away and
            // back.
            data.nSumbit = true;
            WrittenTopics.getInstance.alterTopicData(data);
            // Redraws the centre slot so it shows the right/wrong mark and the locked answer
            // buttons.
            updateContainer(1, data, WrittenTopics.getInstance.index, false);
         
            // is right		
            if (isRight(data.nAnswerArray_Cur, data.nAnswerArray ))
            {
                WrittenPopUp.getInstance.addRight();

                // In the error-review mode a correctly answered topic is taken out of the error
                // list.
                if (GameConfig.nWrittenType == (int)WrittenType.Written_Error)
                {
                    WrittenTopics.getInstance.removeError();
                }
                
            }
            else
            {
                // A wrong answer is counted in the pop-up and also recorded in the topic store.
                WrittenPopUp.getInstance.addError();
                WrittenTopics.getInstance.addError();
            }
            

        }
        else if (m_ExplainType == ExplainType.TYPE_SUMBIT)
        {
            // Graded topic: show the explanation text in the centre slot instead of the question.
            setButtonExplainType(ExplainType.TYPE_EXPLAIN);
            updateContainer(1, data, WrittenTopics.getInstance.index, true);
        }
        else
        {
            setButtonExplainType(ExplainType.TYPE_SUMBIT);
            updateContainer(1, data, WrittenTopics.getInstance.index, false);
        }
    }

    public void OnNotDown(iGUIButton caller)
    {
        // Finds the next unanswered topic at or after m_StartIndex (depending on
        // getNextNotDoneIndex); -1 means none, and the view then goes back to topic 0.
        int index = WrittenTopics.getInstance.getNextNotDoneIndex(m_StartIndex);
        if (index == -1)
        {
            index = 0;
        }

        WrittenTopics.getInstance.index = index;
        // Repeated presses move forward: after landing on 7 the next search starts at 8.
        m_StartIndex = index + 1;

        initLayers();
    }

    public void updateButtonFavType()
    {
        // Favourite topics get the refav image pair so the button shows removal; others get the
        // fav pair.
        if (WrittenTopics.getInstance.inFav())
        {
            Code_Tools.setImage(_Button_Fav, STRING_REFAV_PUSHED, STRING_REFAV_NORMAL);
        }
        else
        {
            Code_Tools.setImage(_Button_Fav, STRING_FAV_NORMAL, STRING_FAV_PUSHED);
        }
    }

    // the default position of the three containers
    public void updateContainerPos()
    {
        Rect rect = _Container_Topics[0].rect;

        // Slots rest one screen width apart, each 96% of the screen wide. Example: width 480 and
        // resting x 10 give x = -470, 10 and 490, each 460.8 wide.
        _Container_Topics[0].setPositionAndSize(new Rect(-m_ScreenSize.x + m_fContainerX, rect.y, m_ScreenSize.x * 0.96f, rect.height));
        _Container_Topics[1].setPositionAndSize(new Rect(m_fContainerX, rect.y, m_ScreenSize.x * 0.96f, rect.height));
        _Container_Topics[2].setPositionAndSize(new Rect(m_ScreenSize.x + m_fContainerX, rect.y, m_ScreenSize.x * 0.96f, rect.height));

        Debug.Log("_Container_Topics[1].rect = " + _Container_Topics[1].rect);
    }

    // OnButton
    public void OnButton(iGUIButton caller)
    {
        // Any button not matched here is treated as an answer button; OnAnswer ignores it when it
        // is not one of the centre slot's four.
        if (caller.Equals(_Button_Return))
        {
            OnReturn(caller);
        }
        else if (caller.Equals(_Button_Fav))
        {
            OnFav(caller);
        }
        else if (caller.Equals(_Button_Explain))
        {
            OnExplain(caller);
        }
        else if (caller.Equals(_Button_NotDone))
        {
            OnNotDown(caller);
        }
        else	// answer butotn pressed
        {
            OnAnswer(caller);
        }
    }

    // OnAnswer
    public void OnAnswer(iGUIButton caller)
    {
        // Only the centre slot is searched, because answer taps are only accepted on the current
        // topic.
        iGUIContainer container = _Container_Topics[m_ShowContainer_Index];
        ContainerTopic topic = getContainerTopic(container);

        int index = -1;
        for (int i = 0; i < topic.nButtons.Length; ++i)
        {
            if (caller.Equals(topic.nButtons[i]))
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            return;
        }

        TopicData data = WrittenTopics.getInstance.curData();
        // Single-answer topic (one correct index or none): a tap replaces the selection.
        if (data.nAnswerArray.Count <= 1)
        {
            data.nAnswerArray_Cur.Clear();
            data.nAnswerArray_Cur.Add(Convert.ToString(index));
        }
        else
        {
            // Multi-answer topic: a tap toggles that index. Example: selection {"0"}, tap C gives
            // {"0","2"}, then tap A gives {"2"}.
            bool isFind = false;
            for (int i = 0; i < data.nAnswerArray_Cur.Count; ++i)
            {
                int choice = Convert.ToInt32(data.nAnswerArray_Cur[i]);

                if (choice == index)
                {
                    data.nAnswerArray_Cur.RemoveAt(i);
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                data.nAnswerArray_Cur.Add(Convert.ToString(index));
            }
        }
        // Choices are stored as strings "0" to "3", the same form isRight and the redraw below
        // compare against.
        WrittenTopics.getInstance.alterTopicData(data);

        // Repaints the checked state of the visible buttons right away, without a full container
        // refresh.
        for (int i = 0; i < 4; ++i)
        {
            if (topic.nButtons[i].enabled)
            {
                if (data.nAnswerArray_Cur.Contains(Convert.ToString(i)))
                {
                    Code_Tools.setImage(topic.nButtons[i], STRING_PUSHED, STRING_NORMAL);
                }
                else
                {
                    Code_Tools.setImage(topic.nButtons[i], STRING_NORMAL, STRING_PUSHED);
                }
            }
        }

        // like a exam
        if (GameConfig.nWrittenType == (int)WrittenType.Written_Detection || GameConfig.nWrittenType == (int)WrittenType.Written_Exam)
        {
            // Exam modes collect answers without grading them here.
            return;
        }

        // if 1, show answer directly
        if (data.nAnswerArray.Count <= 1)
        {
            // Practice modes grade a single-answer topic as soon as it is tapped.
            OnExplain(null);
        }
    }

    private void On_TouchCancle()
    {

    }

    private void On_TouchDown()
    {
        // Reads the touch position before the passive check; the position is only used if the
        // touch is accepted.
        Vector2 touchVec = new Vector2(Code_WrittenScene_link.nVector2.x,Code_WrittenScene_link.nVector2.y);
        if (_Container.passive)
        {
            return;
        }

        // Any earlier gesture is dropped on a new touch-down.
        m_MoveMode = MoveMode.MOVE_NO;

        // moving noting
        if (m_MoveHorizontal)
        {
            return;
        }

        // move horizl
        if (m_MoveMode == MoveMode.MOVE_HORIZONTAL)
        {
            return;
        }

        // vaild
        if (!isEffectiveClick(touchVec))
        {
            // Touches on an answer button or outside every container do not start a drag, so
            // answer taps still work.
            return;
        }

        // move vertical
        m_MoveMode = MoveMode.MOVE_VERTICAL;
        // Down and last positions start equal; On_TouchMove measures steps from last and
        // On_TouchUp measures the whole swipe from down.
        m_Vector_TouchDown.x = touchVec.x;
        m_Vector_TouchDown.y = touchVec.y;
        m_Vector_TouchLast = m_Vector_TouchDown;
    }

    // touch move
    private void On_TouchMove()
    {
        if (_Container.passive)
        {
            return;
        }

        // moving noting
        if (m_MoveHorizontal)
        {
            return;
        }

        if (m_MoveMode == MoveMode.MOVE_NO)
        {
            return;
        }
        Vector2 touchVec = new Vector2(Code_WrittenScene_link.nVector2.x,Code_WrittenScene_link.nVector2.y);
        Vector2 sub = touchVec - m_Vector_TouchLast;
        // A jump of 100 px or more between two samples is skipped without updating the last
        // position, so the next step is measured from the old point.
        if (Vector2.Distance(m_Vector_TouchLast, touchVec) >= 100.0f)
        {
            return;
        }

        m_Vector_TouchLast = touchVec;

        // determine effect
        if (m_MoveMode == MoveMode.MOVE_VERTICAL)
        {
            // The first step picks the direction for the whole gesture. Example: step (12, -3) is
            // horizontal, step (3, -12) gives MOVE_NO and lets the scroll view scroll.
            if (Math.Abs(sub.x) < Math.Abs(sub.y))
            {
                m_MoveMode = MoveMode.MOVE_NO;
            }
            else
            {
                m_MoveMode = MoveMode.MOVE_HORIZONTAL;
            }
        }

        // All three slots move by the same step so they stay one screen width apart.
        if (m_MoveMode == MoveMode.MOVE_HORIZONTAL)
        {
            for (int i = 0; i < 3; ++i)
            {
                Rect rect = _Container_Topics[i].positionAndSize;
                
                rect.x += sub.x;

                _Container_Topics[i].setPositionAndSize(rect);
            }
        }
    }

    // touch up
    private void On_TouchUp()
    {
        if (_Container.passive)
        {
            return;
        }

        // moving noting
        if (m_MoveHorizontal)
        {
            return;
        }

        // Consumes the release so the polling in Update does not run it again on the next frame.
        Code_WrittenScene_link.nTouchState = 0;

        if (m_MoveMode == MoveMode.MOVE_NO)
        {
            return;
        }

        // Still MOVE_VERTICAL means the touch was released before any move, so nothing was
        // dragged.
        if (m_MoveMode == MoveMode.MOVE_VERTICAL)
        {
            return;
        }
        Vector2 touchVec = new Vector2(Code_WrittenScene_link.nVector2.x,Code_WrittenScene_link.nVector2.y);
        // The swipe is measured from touch-down, not from the last sample.
        Vector2 sub = touchVec - m_Vector_TouchDown;
        
        // 小于1/3长度或者200pix， 回到原位置
        float distant = Mathf.Min(m_ScreenSize.x / 3.0f, 200);

        // Example: on a 480 px screen the threshold is 160, so +250 goes to the previous topic,
        // -250 to the next, and 100 snaps back; wider screens cap it at 200.
        if (System.Math.Abs(sub.x) < distant)
        {
            // no-moving
            MoveToCur();
        }
        // previous
        else if (sub.x > 0)
        {
            MoveToPrev();
        }
        // next
        else
        {
            MoveToNext();
        }
    }

    // process the moving
    private void MovingHorizontal()
    {
        // Step per frame scales with screen width: 10 px at 480 wide, 20 px at 960 wide.
        float distant = 10 * m_ScreenSize.x / 480f;
        Rect posS = _Container_Topics[m_ShowContainer_Index].positionAndSize;

        
        // Equal to resting x < x < resting x + 2 steps. Every step below is one step long, so the
        // slot cannot jump over this window.
        if (posS.x - distant > m_fContainerX - distant && posS.x - distant < m_fContainerX + distant)
        {
            // ReSetPanel puts every slot at its exact resting position, so the slight overshoot
            // inside the window is removed.
            ReSetPanel();
            m_MoveHorizontal = false;

            posS = _Container_Topics[m_ShowContainer_Index].positionAndSize;
            Debug.Log("m_Start = " + m_fContainerX);
            Debug.Log(posS);
            return;
        }

        // Slot is to the right of the window: shift all slots left; otherwise it is at or left of
        // the resting x, so shift right.
        if (posS.x - distant >= m_fContainerX)
        {
            for (int i = 0; i < 3; ++i)
            {
                Rect rect = _Container_Topics[i].positionAndSize;
                rect.x -= distant;
                _Container_Topics[i].setPositionAndSize(rect);
            }
        }
        else
        {
            for (int i = 0; i < 3; ++i)
            {
                Rect rect = _Container_Topics[i].positionAndSize;
                rect.x += distant;
                _Container_Topics[i].setPositionAndSize(rect);
            }
        }
        posS = _Container_Topics[m_ShowContainer_Index].positionAndSize;
    }

    // interface: no data
    private void MoveToPrev()
    {
        // On the first topic a right swipe has nowhere to go and the drag snaps back.
        m_StartIndex = 0;
        if (WrittenTopics.getInstance.index <= 0)
        {
            MoveToCur();
            return;
        }

        // The store moves to the previous topic before the animation, so ReSetPanel already reads
        // the new index.
        m_MoveHorizontal = true;
        m_ShowContainer_Index = 0;
        WrittenTopics.getInstance.prev();
    }

    // interface: no data
    private void MoveToNext()
    {
        m_StartIndex = 0;
        // On the last topic a left swipe snaps back instead of moving.
        if (WrittenTopics.getInstance.index >= WrittenTopics.getInstance.count - 1)
        {
            MoveToCur();
            return;
        }
        m_MoveHorizontal = true;
        m_ShowContainer_Index = 2;
        WrittenTopics.getInstance.next();
    }

    // interface: no data
    private void MoveToCur()
    {
        // Animates the current slot back to the centre without changing the topic.
        m_MoveHorizontal = true;
        m_ShowContainer_Index = 1;
    }

    // re set panels position
    private void ReSetPanel()
    {
        // Moved to the previous topic: rotate right so the old centre becomes slot 2 and the old
        // slot 2 becomes slot 0, then fill slot 0 with the new previous topic.
        if (m_ShowContainer_Index == 0)
        {
            iGUIContainer container = _Container_Topics[2];
            _Container_Topics[2] = _Container_Topics[1];
            _Container_Topics[1] = _Container_Topics[0];
            _Container_Topics[0] = container;

            DrawAnimation drawAnimation = m_DrawAnimation[2];
            m_DrawAnimation[2] = m_DrawAnimation[1];
            m_DrawAnimation[1] = m_DrawAnimation[0];
            m_DrawAnimation[0] = drawAnimation;

            addTopic(0, WrittenTopics.getInstance.index - 1);
        }
        else if (m_ShowContainer_Index == 2)
        {
            // Moved to the next topic: rotate left and fill slot 2 with the new next topic.
            iGUIContainer container = _Container_Topics[0];
            _Container_Topics[0] = _Container_Topics[1];
            _Container_Topics[1] = _Container_Topics[2];
            _Container_Topics[2] = container;

            DrawAnimation drawAnimation = m_DrawAnimation[0];
            m_DrawAnimation[0] = m_DrawAnimation[1];
            m_DrawAnimation[1] = m_DrawAnimation[2];
            m_DrawAnimation[2] = drawAnimation;

            addTopic(2, WrittenTopics.getInstance.index + 1);
        }

        // After a page change the explain state is taken again from the new current topic's
        // grading.
        if (m_ShowContainer_Index != 1)
        {
            TopicData data = WrittenTopics.getInstance.curData();
            if (data.nSumbit || WrittenTopics.getInstance.sumbit)
            {
                setButtonExplainType(ExplainType.TYPE_SUMBIT);
                updateButtonFavType();
            }
            else
            {
                setButtonExplainType(ExplainType.TYPE_NULL);
                updateButtonFavType();
            }

            m_ShowContainer_Index = 1;

            updateContainerPos();

            m_DrawAnimation[0] = null;
            m_DrawAnimation[1] = null;
            m_DrawAnimation[2] = null;

            updateContainer(0, WrittenTopics.getInstance.index - 1);
            updateContainer(1, WrittenTopics.getInstance.index);
            updateContainer(2, WrittenTopics.getInstance.index + 1);
        }
        else
        {
            // Snapped back to the same topic: the centre keeps its animation and content, and only
            // the side slots are refreshed.
            m_ShowContainer_Index = 1;

            updateContainerPos();

            m_DrawAnimation[0] = null;
            m_DrawAnimation[2] = null;

            updateContainer(0, WrittenTopics.getInstance.index - 1);
            updateContainer(2, WrittenTopics.getInstance.index + 1);
        }
    }

    /// <summary>
    /// Shows a slot only for a topic index in [0, count); a slot beyond either end is hidden
    /// instead of filled.
    /// </summary>
    private void addTopic(int index_container, int index_topic)
    {
        _Container_Topics[index_container].setEnabled(true);
        if (index_topic < 0)
        {
            _Container_Topics[index_container].setEnabled(false);
            return;
        }
        if (index_topic >= WrittenTopics.getInstance.count)
        {
            _Container_Topics[index_container].setEnabled(false);
            return;
        }
        updateContainer(index_container, index_topic);
    }

    // update a container according to topic index
    private void updateContainer(int index_container, int index_topic, bool isExplain = false)
    {
        // Out-of-range indices are ignored, so callers can pass index - 1 or index + 1 at the ends
        // of the list.
        if (index_topic < 0)
        {
            return;
        }
        if (index_topic >= WrittenTopics.getInstance.count)
        {
            return;
        }

        TopicData data = WrittenTopics.getInstance.dataByIndex(index_topic);
        updateContainer(index_container, data, index_topic, isExplain);
    }

    private void updateContainer(int index_container, TopicData data, int index_topic, bool isExplain)
    {
        if (index_topic < 0)
        {
            return;
        }
        if (index_topic >= WrittenTopics.getInstance.count)
        {
            return;
        }

        // Only the three slot indices 0 to 2 are valid.
        if (index_container < 0 || index_container > 2)
        {
            return;
        }

        iGUIContainer container;
        container = _Container_Topics[index_container];

        ContainerTopic topic = getContainerTopic(container);


        // Resets the scroll area and scrolls back to the top before the content is laid out again.
        topic.nScrollView.setAreaHeight(1);
        topic.nScrollView.setScrollPosition(new Vector2(0, 0));
        
        // topicY is the running top of the next element; each block adds its height plus a 10 px
        // gap.
        float topicY = topic.nIndex.rect.y;
        float gap = 10f;
        // Shows the topic number starting at 1: index 0 is shown as "1.".
        topic.nIndex.label.text = (index_topic + 1) + ".";


        if (!isExplain)
        {
            // set topic
            topic.nTopic.label.text = data.nTopic;
            topic.nTopic.setY(topicY);
            topic.nTopic.collapseHeight();
            topicY += topic.nTopic.rect.height + gap;

            // show the image
            if (!data.nImage)
            {
                topic.nImage.setEnabled(false);
                if (m_DrawAnimation[index_container] != null)
                {
                    m_DrawAnimation[index_container] = null;
                }
            }
            else
            {
                Debug.Log("有图片");
                // Image paths that contain both '(' and ')' are loaded as a frame sequence from
                // the gif folder; all others as one texture.
                if (data.nImagePath.Contains("(")  && data.nImagePath.Contains(")") )
                {
                    Debug.Log("动画");
                    string path = STRING_GIF_PATH + data.nImagePath;
                    path = Code_Tools.fullPath(path);

                    // An animation that already exists in this slot is reused instead of loading
                    // its frames again.
                    if (m_DrawAnimation[index_container] == null)
                    {
                        UnityEngine.Object[] objs = Resources.LoadAll(path);
                        if (objs.Length == 0)
                        {
                            topic.nImage.setEnabled(false);
                            m_DrawAnimation[index_container] = null;
                        }
                        else
                        {
                            topic.nImage.setEnabled(true);
                            // Fewer than one frame found hides the image; otherwise DrawAnimation
                            // takes the image, the frames and 5.
                            m_DrawAnimation[index_container] = new DrawAnimation(topic.nImage, objs, 5);
                        }
                    }

                    if (m_DrawAnimation[index_container] != null)
                    {
                        topic.nImage.setY(topicY);
                        // Width is taken from the animation, limited by the scroll width minus 20.
                        topic.nImage.setWidth(m_DrawAnimation[index_container].getWidth(topic.nScrollView.rect.width - 20));
                        topicY += topic.nImage.rect.height + gap;
                    }
                }
                else
                {
                    if (m_DrawAnimation[index_container] != null)
                    {
                        m_DrawAnimation[index_container] = null;
                    }

                    string path = STRING_IMAGE_PATH + data.nImagePath;
                    path = Code_Tools.fullPath(path);
                    Texture2D texture = (Texture2D)Resources.Load(path, typeof(Texture2D));
                    if (texture == null)
                    {
                        topic.nImage.setEnabled(false);
                        topic.nImage.image = null;
                    }
                    else
                    {
                        topic.nImage.setEnabled(true);
                        topic.nImage.image = texture;
                        // Width keeps the texture's aspect at the fixed image height, limited by
                        // the scroll width. Example: a 400x200 texture at height 100 gives 200;
                        // with scroll width 300 the limit is 280, so 200 is used.
                        float aspect = (float)(texture.width) / (float)texture.height;
                        float width = Mathf.Min(aspect * topic.nImage.rect.height, topic.nScrollView.rect.width - 20);
                        topic.nImage.setWidth(width);
                        topic.nImage.setY(topicY);
                        topicY += topic.nImage.rect.height + gap;
                    }
                }
                
            }

            // adjust image
            topic.nImageAdjust.setEnabled(false);

            // button and label
            string[] labelStrs = new string[] { data.nAnswer0, data.nAnswer1, data.nAnswer2, data.nAnswer3 };
            // Only the first nAnswerNum rows are shown; e.g. nAnswerNum 3 hides row D.
            for (int i = 0; i < 4; ++i)
            {
                iGUIButton button = topic.nButtons[i];
                iGUILabel label = topic.nAnsers[i];

                if (i >= data.nAnswerNum)
                {
                    button.setEnabled(false);
                    label.setEnabled(false);
                    continue;
                }
                else
                {
                    button.setEnabled(true);
                    label.setEnabled(true);
                }

                label.label.text = labelStrs[i];

                // it looks cool
                label.setY(topicY);
                button.setY(topicY);
                label.collapseHeight();

                // Each row takes the height of the taller of its label and button.
                topicY += Math.Max(label.rect.height, button.rect.height) + gap;
            }

            topic.nButtonSure.setEnabled(false);
                
            // if is done
            if (data.nSumbit || WrittenTopics.getInstance.sumbit)
            {
                // Graded: the buttons are made passive so the answer can no longer change, and a
                // right/wrong mark and result line are shown.
                topic.nImageAdjust.setEnabled(true);
                for (int i = 0; i < 4; ++i)
                {
                    topic.nButtons[i].passive = true;
                }
                
                string answerStr = string.Empty;
                if (isRight(data.nAnswerArray_Cur, data.nAnswerArray))
                {
                    Code_Tools.setImage(topic.nImageAdjust, STRING_RIGHT);
                    answerStr = getAnswerStr(true, data.nAnswerArray);
                    topic.nRight.labelColor = Color.green;
                }
                else
                {
                    Code_Tools.setImage(topic.nImageAdjust, STRING_ERROR);
                    answerStr = getAnswerStr(false, data.nAnswerArray);
                    topic.nRight.labelColor = Color.red;
                }
                topic.nRight.setEnabled(true);
                topic.nRight.label.text = answerStr;

                topic.nRight.setY(topicY);
                topic.nRight.collapseHeight();
                topicY += topic.nRight.rect.height + gap;
            }
            else
            {
                topic.nImageAdjust.setEnabled(false);
                topic.nRight.setEnabled(false);


                for (int i = 0; i < 4; ++i)
                {
                    topic.nButtons[i].passive = false;
                }
            }

            // Checked images follow the stored selection, so a topic shows its earlier choices
            // when paged back to.
            for (int i = 0; i < 4; ++i)
            {
                if (topic.nButtons[i].enabled)
                {
                    if (data.nAnswerArray_Cur.Contains(Convert.ToString(i)))
                    {
                        Code_Tools.setImage(topic.nButtons[i], STRING_PUSHED, STRING_NORMAL);
                    }
                    else
                    {
                        Code_Tools.setImage(topic.nButtons[i], STRING_NORMAL, STRING_PUSHED);
                    }
                }
            }
        }
        else
        {
            // Explain view reuses the topic label for the explanation and hides the answers and
            // grading; the image is not touched here.
            topic.nTopic.label.text = data.nExplain;
            topic.nTopic.setY(topicY);
            topic.nTopic.collapseHeight();
            topicY += topic.nTopic.rect.height + gap;

            for (int i = 0; i < 4; ++i)
            {
                iGUIButton button = topic.nButtons[i];
                iGUILabel label = topic.nAnsers[i];

                button.setEnabled(false);
                label.setEnabled(false);
            }

            topic.nImageAdjust.setEnabled(false);
            topic.nRight.setEnabled(false);
        }

        // Adds 50 px of bottom padding to the content height.
        topicY += 50;
        // set scroll area
        if (topic.nScrollView.rect.height > topicY)
        {
            topic.nScrollView.setAreaHeight(1);
        }
        else
        {
            // Area height is the content-to-view ratio. Example: 750 of content in a 500 high view
            // gives 1.5; content shorter than the view keeps 1.
            topic.nScrollView.setAreaHeight(topicY / topic.nScrollView.rect.height);
        }
    }

    // parse a iGUIContainer to ContainerTopic
    private ContainerTopic getContainerTopic(iGUIContainer container)
    {
        // Called again on every use instead of being cached, so it always matches the container
        // now in the given slot.
        ContainerTopic topic;
        topic = new ContainerTopic();

        topic.nButtons = new iGUIButton[4];
        topic.nAnsers = new iGUILabel[4];

        // The first scroll view found under the container is taken as the topic's scroll view.
        topic.nScrollView = container.GetComponentInChildren<iGUIScrollView>();
        
        iGUILabel[] labels = container.GetComponentsInChildren<iGUILabel>();
        
        iGUIImage[] images = container.GetComponentsInChildren<iGUIImage>();
        
        iGUIButton[] buttons = container.GetComponentsInChildren<iGUIButton>();

        // Children are matched by exact object name; renaming one in the scene leaves its field
        // null.
        for (int n = 0; n < labels.Length; ++n)
        {
            if (labels[n].name.Equals("1-Label - No."))
            {
                topic.nIndex = labels[n];
            }
            else if (labels[n].name.Equals("2-Label - Topic"))
            {
                topic.nTopic = labels[n];
            }
            else if (labels[n].name.Equals("4-Label_A"))
            {
                topic.nAnsers[0] = labels[n];
            }
            else if (labels[n].name.Equals("4-Label_B"))
            {
                topic.nAnsers[1] = labels[n];
            }
            else if (labels[n].name.Equals("4-Label_C"))
            {
                topic.nAnsers[2] = labels[n];
            }
            else if (labels[n].name.Equals("4-Label_D"))
            {
                topic.nAnsers[3] = labels[n];
            }
            else if (labels[n].name.Equals("4-Label_R"))
            {
                topic.nRight = labels[n];
            }

        }

        for (int n = 0; n < buttons.Length; ++n)
        {
            if (buttons[n].name.Equals("3-Button_A"))
            {
                topic.nButtons[0] = buttons[n];
            }
            else if (buttons[n].name.Equals("3-Button_B"))
            {
                topic.nButtons[1] = buttons[n];
            }
            else if (buttons[n].name.Equals("3-Button_C"))
            {
                topic.nButtons[2] = buttons[n];
            }
            else if (buttons[n].name.Equals("3-Button_D"))
            {
                topic.nButtons[3] = buttons[n];
            }
            else if (buttons[n].name.Equals("5-Button_R"))
            {
                topic.nButtonSure = buttons[n];
            }

        }

        for (int n = 0; n < images.Length; ++n)
        {
            if (images[n].name.Equals("11-Image - Topic"))
            {
                topic.nImage = images[n];
            }
            else if (images[n].name.Equals("11-Image - Adjust"))
            {
                topic.nImageAdjust = images[n];
            }
        }

        return topic;
    }

    // update the button 'Explain'
    private void setButtonExplainType(ExplainType type)
    {
        // The state is stored even in exam modes, where the button stays hidden until the set is
        // submitted.
        m_ExplainType = type;

        // In exam modes an ungraded topic never shows the explain button.
        if ((GameConfig.nWrittenType == (int)WrittenType.Written_Detection || GameConfig.nWrittenType == (int)WrittenType.Written_Exam) && m_ExplainType == ExplainType.TYPE_NULL)
        {
            _Button_Explain.setEnabled(false);
            return;
        }

        TopicData data = WrittenTopics.getInstance.curData();
        // Single-answer topics are graded on tap, so the explain button is hidden for them until
        // graded. Ungraded multi-answer topics show it to submit the selection; once graded it
        // switches between the explanation and the question.
        if (m_ExplainType == ExplainType.TYPE_NULL && data.nAnswerArray.Count <= 1)
        {
            _Button_Explain.setEnabled(false);
        }
        else
        {
            _Button_Explain.setEnabled(true);
            // The image shows what a press will do next: submit, open the explanation, or go back
            // to the topic.
            if (m_ExplainType == ExplainType.TYPE_NULL)
            {
                Code_Tools.setImage(_Button_Explain, STRING_ANSWER_NORMAL, STRING_ANSWER_PUSHED);
            }
            else if (m_ExplainType == ExplainType.TYPE_SUMBIT)
            {
                Code_Tools.setImage(_Button_Explain, STRING_EXPLAIN_NORMAL, STRING_EXPLAIN_PUSHED);
            }
            else
            {
                Code_Tools.setImage(_Button_Explain, STRING_TOPIC_NORMAL, STRING_TOPIC_PUSHED);
            }
        }
    }

    // judge answer right or not
    public bool isRight(ArrayList curArray, ArrayList rightArray)
    {
        // Correct only if the chosen set and the correct set have the same size and every correct
        // index was chosen; order does not matter, e.g. {"2","0"} matches {"0","2"}.
        if (curArray.Count != rightArray.Count)
        {
            return false;
        }
        for (int i = 0; i < rightArray.Count; ++i)
        {
            if (!curArray.Contains(rightArray[i]))
            {
                return false;
            }
        }
        return true;
    }

    // set a answer string of curent topic
    public string getAnswerStr(bool right, ArrayList answerList)
    {
        // A right answer gives only LanguageText.right; a wrong one gives LanguageText.error
        // followed by the correct letters.
        string str = string.Empty;

        if (right)
        {
            str = LanguageText.right;
        }
        else
        {
            str = LanguageText.error;
            for (int i = 0; i < answerList.Count; ++i)
            {
                // Values go through a string first, so both numbers and digit strings map to
                // letters. Example: {"1","3"} adds "BD"; values outside 0 to 3 add nothing.
                int ans = Convert.ToInt32(Convert.ToString(answerList[i]));
                switch (ans)
                {
                    case 0:
                        str += "A";
                        break;
                    case 1:
                        str += "B";
                        break;
                    case 2:
                        str += "C";
                        break;
                    case 3:
                        str += "D";
                        break;
                }
            }
        }

        return str;

    }

    // update time
    public void updateTime()
    {
        // While the scene container is passive the timer skips its ticks, so the countdown pauses.
        if (_Container.passive)
        {
            return;
        }
        // Once the set is submitted, the remaining time is frozen in green with a steady colon and
        // the repeating call is cancelled.
        if (WrittenTopics.getInstance.sumbit)
        {
            Code_Tools.setImage(_Image_MinuteDecade, STRING_NUMBER_GREEN + time_minute / 10);
            Code_Tools.setImage(_Image_MinuteUnit, STRING_NUMBER_GREEN + time_minute % 10);
            Code_Tools.setImage(_Image_SecondDecade, STRING_NUMBER_GREEN + time_second / 10);
            Code_Tools.setImage(_Image_SecondUnit, STRING_NUMBER_GREEN + time_second % 10);
            Code_Tools.setImage(_Image_Timer, STRING_TIMER_GREEN);
            _Image_Timer.setEnabled(true);
            CancelInvoke();
            return;
        }
        // Every call toggles the colon, so it blinks once per second.
        m_TimerCount++;

        // Determines the state of the timer display blinking
        _Image_Timer.setEnabled(!_Image_Timer.enabled);

        // Only even calls count down, which makes one second every two 0.5 s calls.
        if (m_TimerCount % 2 != 0)
        {
            return;
        }

        // Example: 45:00 becomes 44:59 on the second call; 0:01 becomes 0:00, and the next
        // counting call submits.
        if (time_second == 0)
        {
            if (time_minute == 0)
            {
                // Time is up: the whole set is submitted and all three slots are redrawn so they
                // show grading.
                WrittenPopUp.getInstance.OnSumbit();
                
                updateContainer(0, WrittenTopics.getInstance.index - 1, false);
                updateContainer(1, WrittenTopics.getInstance.index, false);
                updateContainer(2, WrittenTopics.getInstance.index + 1, false);

                // Cancels every pending Invoke on this component, which stops the timer.
                CancelInvoke();
                Code_Tools.setImage(_Image_MinuteDecade, STRING_NUMBER_GREEN + 0);
                Code_Tools.setImage(_Image_MinuteUnit, STRING_NUMBER_GREEN + 0);
                Code_Tools.setImage(_Image_SecondDecade, STRING_NUMBER_GREEN + 0);
                Code_Tools.setImage(_Image_SecondUnit, STRING_NUMBER_GREEN + 0);
                Code_Tools.setImage(_Image_Timer, STRING_TIMER_GREEN);
                _Image_Timer.setEnabled(true);
                return;
            }
            else
            {
                time_minute--;
                time_second = 59;
            }
        }
        else
        {
            time_second--;
        }
        // Each digit image path is the colour prefix plus the digit, e.g. minute 44 uses the
        // prefix followed by 4 for both digits.
        Code_Tools.setImage(_Image_MinuteDecade, STRING_NUMBER_RED + time_minute / 10);
        Code_Tools.setImage(_Image_MinuteUnit, STRING_NUMBER_RED + time_minute % 10);
        Code_Tools.setImage(_Image_SecondDecade, STRING_NUMBER_RED + time_second / 10);
        Code_Tools.setImage(_Image_SecondUnit, STRING_NUMBER_RED + time_second % 10);
        Code_Tools.setImage(_Image_Timer, STRING_TIMER_RED);

    }

    // show answer
    public void showExplainButton()
    {
        // Shows the explain button in its graded state, even in exam modes, where
        // setButtonExplainType only hides it for TYPE_NULL.
        _Button_Explain.setEnabled(true);
        setButtonExplainType(ExplainType.TYPE_SUMBIT);
    }

    private bool isInRect(Vector2 vec, Rect rect)
    {
        // Strict comparisons, so a point exactly on an edge counts as outside.
        if (vec.x > rect.xMin && vec.x < rect.xMin + rect.width && vec.y > rect.yMin && vec.y < rect.yMin + rect.height)
        {
            return true;
        }
        return false;
    }

    private bool isEffectiveClick(Vector2 touchVec)
    {
        // Measures y from the top edge of the screen instead of the bottom so it can be compared
        // with the container rects.
        touchVec.y = m_ScreenSize.y - touchVec.y;
        for (int i = 0; i < _Container_Topics.Length; ++i)
        {
            iGUIContainer container = _Container_Topics[i];

            if (isInRect(touchVec, container.rect))
            {
                ContainerTopic topic = getContainerTopic(container);

                Rect containerRect = container.rect;
                // Button rects are relative to their container, so the container's offset is added
                // before testing.
                for (int n = 0; n < 4; ++n)
                {
                    Rect rect = topic.nButtons[n].rect;
                    rect.x += containerRect.x;
                    rect.y += containerRect.y;

                    if (isInRect(touchVec, rect))
                    {
                        Debug.Log("无效点击，没有在层上");
                        return false;
                    }
                }

                // Inside a container but not on an answer button: the touch may start a drag.
                return true;
            }
        }
        // Touches outside all three containers are rejected.
        Debug.Log("无效点击，没有在层上");
        return false;
    }
}
