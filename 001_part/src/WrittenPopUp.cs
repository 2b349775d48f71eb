/*
 * Runs a quiz pop-up that tallies right and wrong answers, shows the score percentage and offers a
 * slider to jump to a question. Awake registers the single instance and sets texts and button
 * images. Start then picks which controls show for the current quiz mode. enabledLayer fills the
 * labels and slider from WrittenTopics when the pop-up opens. OnButton routes presses, and OnSure
 * or submission push changes back into WrittenTopics and WrittenScene.
 */
using iGUI;
using UnityEngine;

public class WrittenPopUp : MonoBehaviour {


    public iGUIContainer _Container;
    public iGUIImage _Image_Window;



    public iGUIContainer _Container_Count;
    public iGUILabel _Lable_Right_Name;
    public iGUILabel _Lable_Error_Name;
    public iGUILabel _Lable_Per_Name;
    public iGUILabel _Lable_Right;
    public iGUILabel _Lable_Error;
    public iGUILabel _Lable_Per;

    public iGUIIntHorizontalSlider _HorizontalSlider;
    public iGUIButton _Button_List;
    public iGUIButton _Button_Sumbit;

    public iGUIButton _Button_Sure;
    public iGUIButton _Button_Cancel;
    /// <summary>
    /// Set in Awake, so getInstance returns null until this component has woken.
    /// </summary>
    static private WrittenPopUp instance;


    /// <summary>
    /// Running totals changed by addRight, addError and their remove counterparts; Start resets all
    /// three to zero.
    /// </summary>
    int m_Count_Error;
    int m_Count_Right;
    int m_Count_Total;



    /// <summary>
    /// Image pair placed on the list button once answers are submitted.
    /// </summary>
    private static string STRING_SCORE_NORMAL = "Written/button_score_orange";
    private static string STRING_SCORE_PUSHED = "Written/button_score_blue";

    static public WrittenPopUp getInstance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
        Code_Tools.setImage(this._Image_Window, "Common/window_clean");

        _Lable_Per_Name.label.text = LanguageText.curWrittenPrecent;
        _Lable_Right_Name.label.text = LanguageText.curWrittenCorrect;
        _Lable_Error_Name.label.text = LanguageText.curWrittenError;

        Code_Tools.setImage(this._Button_List, "Written/button_check", true);
        Code_Tools.setImage(this._Button_Sumbit, "Written/button_sumbit", true);
        Code_Tools.setImage(this._Button_Sure, "Common/sure_orange", "Common/sure_blue");
        Code_Tools.setImage(this._Button_Cancel, "Written/button_cancel", false);



    }

    void Start()
    {
        m_Count_Error = 0;
        m_Count_Right = 0;
        m_Count_Total = 0;


        // Exam and detection modes hide the score counts and show the list and submit buttons;
        // every other mode shows the counts instead.
        if (GameConfig.nWrittenType == (int)WrittenType.Written_Exam || GameConfig.nWrittenType == (int)WrittenType.Written_Detection)
        {
            _Container_Count.setEnabled(false);
            _Button_List.setEnabled(true);
            _Button_Sumbit.setEnabled(true);
        }
        else
        {
            _Container_Count.setEnabled(true);
            _Button_List.setEnabled(false);
            _Button_Sumbit.setEnabled(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Resets the scene's start index and makes its container passive before filling the labels.
    /// </summary>
    public void enabledLayer()
    {
        WrittenScene.getInstance.m_StartIndex = 0;
        WrittenScene.getInstance._Container.passive = true;

        _Lable_Right.label.text = System.Convert.ToString(m_Count_Right);
        _Lable_Error.label.text = System.Convert.ToString(m_Count_Error);

        // With nothing counted the score shows 100%; otherwise it is right over answered,
        // truncated, e.g. 2 right and 1 wrong gives 66.
        int percent = 100;
        if (m_Count_Right + m_Count_Error != 0)
        {
            percent = (int)(((float)m_Count_Right / (float)(m_Count_Error + m_Count_Right)) * 100);
        }

        _Lable_Per.label.text = System.Convert.ToString(percent) + "%";




        // Shows a one-based position: index 4 of 20 questions gives "5/20" and value 5, with the
        // maximum capped at the question count.
        _HorizontalSlider.label.text = (WrittenTopics.getInstance.index + 1) + "/" + WrittenTopics.getInstance.count;
        _HorizontalSlider.value = WrittenTopics.getInstance.index + 1;
        _HorizontalSlider.max = WrittenTopics.getInstance.count;
        _HorizontalSlider.allowedMax = WrittenTopics.getInstance.count;
        _HorizontalSlider.refreshRect();
    }

    public void disabledLayer()
    {

    }

    /// <summary>
    /// Dispatches by comparing the caller with each button field; presses from any other button do
    /// nothing.
    /// </summary>
    public void OnButton(iGUIButton caller)
    {
        if (caller.Equals(_Button_Sumbit))
        {
            OnSumbit(caller);
        }
        else if (caller.Equals(_Button_Sure))
        {
            OnSure(caller);
        }
        else if (caller.Equals(_Button_List))
        {
            OnList(caller);
        }
        else if (caller.Equals(_Button_Cancel))
        {
            OnCancel(caller);
        }
    }

    void OnSumbit(iGUIButton caller)
    {
        OnSumbit();
        WrittenScene.getInstance._Container.passive = true;
    }

    /// <summary>
    /// Callable from other code as well as from the submit button. It stops the clock, shows the
    /// explanation button, enables the favourites button and sets WrittenTopics.sumbit.
    /// </summary>
    public void OnSumbit()
    {
        _Button_Sumbit.passive = true;
        WrittenScene.getInstance._Container_Clock.setEnabled(false);
        WrittenScene.getInstance.showExplainButton();
        WrittenScene.getInstance._Button_NotDone.setEnabled(false);
        WrittenScene.getInstance.updateButtonFavType();
        WrittenScene.getInstance._Button_Fav.setEnabled(true);
        Code_Tools.setImage(this._Button_List, STRING_SCORE_PUSHED, STRING_SCORE_NORMAL);
        WrittenTopics.getInstance.sumbit = true;
    }

    void OnList(iGUIButton caller)
    {
        WrittenScene.getInstance._Container.passive = true;
    }

    void OnCancel(iGUIButton caller)
    {
        WrittenScene.getInstance._Container.passive = false;
    }

    /// <summary>
    /// Turns the one-based slider value back into a zero-based index before the scene rebuilds its
    /// layers.
    /// </summary>
    void OnSure(iGUIButton caller)
    {
        WrittenTopics.getInstance.index = (int)_HorizontalSlider.value - 1;
        WrittenScene.getInstance.initLayers();
        WrittenScene.getInstance._Container.passive = false;
    }

    /// <summary>
    /// While dragging only the label changes; the question index moves only when OnSure runs.
    /// </summary>
    public void intHorizontalSlider1_ValueChange()
    {
        _HorizontalSlider.label.text = _HorizontalSlider.value + "/" + WrittenTopics.getInstance.count;
    }

    public void addError()
    {
        m_Count_Error++;
    }

    /// <summary>
    /// Clamped so an extra remove leaves the count at 0 instead of going negative.
    /// </summary>
    public void removeError()
    {
        m_Count_Error--;
        if (m_Count_Error < 0)
        {
            m_Count_Error = 0;
        }
    }

    public void addRight()
    {
        m_Count_Right++;
    }

    public void removeRight()
    {
        m_Count_Right--;
        if (m_Count_Right < 0)
        {
            m_Count_Right = 0;
        }
    }
}
