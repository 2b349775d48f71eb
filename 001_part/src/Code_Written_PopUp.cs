/*
 * Keeps counters of right and wrong answers for a written test and drives a pop-up panel that
 * shows them. The one instance registers itself in Awake for static access. enabledLayer fills the
 * labels and slider from Code_Written_Topic and makes the written container passive, and
 * disabledLayer reverts that. disabledLayer_BySure jumps to the topic picked on the slider.
 */
using UnityEngine;
using iGUI;

public class Code_Written_PopUp : MonoBehaviour 
{
    public iGUIContainer m_Container_Written;
    public iGUIIntHorizontalSlider m_HorizontalSlider;
    public iGUILabel m_Label_Right;
    public iGUILabel m_Label_Error;
    public iGUILabel m_Label_Per;
    public iGUIButton m_Button_Check;
    public iGUIButton m_Button_Sumbit;

    private int m_Count_Error = 0;
    private int m_Count_Right = 0;
    private int m_Count_Total = 0;
    bool m_Enabled = false;
    static Code_Written_PopUp instance;

    static string STRING_SCORE_NORMAL = "Written/button_score_orange";
    static string STRING_SCORE_PUSHED = "Written/button_score_blue";

    public static Code_Written_PopUp getInstance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        m_Count_Error = 0;
        m_Count_Right = 0;
    }

    public void enabledLayer()
    {
        Code_WrittenScene.getInstance.m_StartIndex = 0;
        m_Enabled = true;
        m_Container_Written.passive = true;
        m_Label_Right.label.text = System.Convert.ToString(m_Count_Right);
        m_Label_Error.label.text = System.Convert.ToString(m_Count_Error);
        int per = 100;
        // The percentage stays 100 when nothing has been answered, which avoids dividing by zero.
        // Otherwise the float ratio is truncated: 2 right and 1 wrong gives 66.67, shown as 66%.
        if(m_Count_Right + m_Count_Error != 0)
            per = (int)(((float)m_Count_Right / (float)(m_Count_Error + m_Count_Right)) * 100);
        m_Label_Per.label.text = System.Convert.ToString(per) + "%";

        // The slider works in 1-based positions while curIndex is 0-based, so curIndex 4 of 50
        // topics shows as 5/50.
        m_HorizontalSlider.label.text = (Code_Written_Topic.getInstance.curIndex + 1) + "/" + Code_Written_Topic.getInstance.Count;
        m_HorizontalSlider.value = Code_Written_Topic.getInstance.curIndex + 1;
        m_HorizontalSlider.max = Code_Written_Topic.getInstance.Count;
        m_HorizontalSlider.allowedMax = Code_Written_Topic.getInstance.Count;
    }

    public void disabledLayer()
    {
        m_Enabled = false;
        m_Container_Written.passive = false;
    }

    public void disabledLayer_BySure()
    {

        // Turns the slider's 1-based value back into the 0-based topic index before the scene
        // rebuilds its layer.
        Code_Written_Topic.getInstance.curIndex = m_HorizontalSlider.value - 1;
        Code_WrittenScene.getInstance.initLayer();
    }

    public void intHorizontalSlider1_ValueChange() 
    {
        m_HorizontalSlider.label.text = m_HorizontalSlider.value + "/" + Code_Written_Topic.getInstance.Count;
    }

    public void On_Simbit()
    {
        m_Button_Sumbit.passive = true;
        Code_WrittenScene.getInstance.m_ContainerClock.setEnabled(false);
        // After submission, the check button switches to the score images, with the pushed image
        // passed first.
        Code_Tools.setImage(m_Button_Check, STRING_SCORE_PUSHED, STRING_SCORE_NORMAL);
    }

    public void On_JumpToNotDone() { }

    public void addError()
    {
        m_Count_Error++;
    }

    public void addRight()
    {
        m_Count_Right++;
    }
    #region 属性、中间量
    public int error
    {
        get { return m_Count_Error; }
        set { m_Count_Error = value; }
    }

    public int right
    {
        get { return m_Count_Right; }
        set { m_Count_Right = value; }
    }

    /// <summary>
    /// This hides Behaviour.enabled. Code holding a Code_Written_PopUp reference reads the panel
    /// flag here, not the component's active state.
    /// </summary>
    public bool enabled
    {
        get { return m_Enabled; }
    }
    #endregion
}
