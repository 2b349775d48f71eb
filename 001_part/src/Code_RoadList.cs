/*
 * Runs the road-course selection screen. Awake collects every button under the scroll view and
 * gives each one up and down images named after the road type that matches its position.
 * enableLayer lays the buttons out once, as one column for English or two columns otherwise. A
 * click finds the button's position, stores it in GameConfig with the road flag and opens the
 * explain screen, while the return button goes back through ProcessControl.
 */
using System;
using UnityEngine;
using iGUI;

// 关卡选择界面
public class Code_RoadList : MonoBehaviour
{
    public iGUIImage _Image_Window;
    // 返回
    public iGUIButton _Button_Return;
    // 道路类型
    public iGUIScrollView _ScrollView;

    // 所有关卡按钮
    private iGUIButton[] m_Buttons;

    // 总的关卡数
    public static int roadNum
    {
        // RoadingNum is 14, which matches the 14 named cases in nameRoadImage.
        get { return (int)RoadingType.RoadingNum; }
    }
    
    // 是否进行了初始化
    private bool m_bInit = true;

    /// --------------------------内部函数-----------------------------------------
    private string nameRoadImage(int index)
    {
        // The index is cast straight to RoadingType, so a button's position among the scroll
        // view's children decides which road it stands for. Any value without a case logs an error
        // and returns an empty name, which gives paths such as "RoadList/_up".
        switch ((RoadingType)index)
        {
            case RoadingType.T_TurnLeft:
                   return "T_TurnLeft";
            case RoadingType.T_TurnRight:
                   return "T_TurnRight";
            case RoadingType.Cross_Straight:
                   return "Crossroad_Straight";
            case RoadingType.Cross_Left:
                   return "Crossroad_Left";
            case RoadingType.Road_90:
                return "Road_90";
            case RoadingType.Road_0:
                return "Road_0";
            case RoadingType.Parking_45:
                return "Parking_45";
            case RoadingType.Parking_0:
                return "Parking_0";
            case RoadingType.Parking_90:
                return "Parking_90";
            case RoadingType.Overtake:
                return "Overtake";
            case RoadingType.Turn_Wide:
                return "TurnRound_Wide";
            case RoadingType.Turn_Narrow:
                return "TurnRound_Narrow";
            case RoadingType.Turn_By_Left:
                return "TurnAbout_Left";
            case RoadingType.Turn_By_Right:
                return "TurnAbout_Right";
            default:
                UnityEngine.Debug.Log("Road Image : Error!!!!");
                return string.Empty;
        }
    }

    /// ---------------------------COM------------------------
    private static Code_RoadList instance;
    public static Code_RoadList getInstance()
    {
        return instance;
    }

    ///---------------------------接口函数-------------------------------------

    // 初始化
    void Awake()
    {
        instance = this;
        Code_Tools.setImage(_Image_Window, "Common/window_narrow_middle");
        Code_Tools.setImage(_Button_Return, "Common/return_orange", "Common/return_blue");

        // The child order found here is also the index later stored as nRoadIndex, so the image a
        // button shows and the road it starts stay paired.
        m_Buttons = _ScrollView.GetComponentsInChildren<iGUIButton>();
        for (int index = 0; index < m_Buttons.Length; index++)
        {
            string strImageUp = nameRoadImage(index);
            string strUp = "RoadList/" + strImageUp + "_up";
            string strDown = "RoadList/" + strImageUp + "_down";

            Code_Tools.setImage(m_Buttons[index], strUp, strDown);

        }
    }

    void Start()
    {
    }

    public void enableLayer()
    {
        // 初始化
        if (m_bInit)
        {
            // Cleared first, so the layout below runs only on the first enableLayer call.
            m_bInit = false;

            // 设置 日文关卡页面
            if (GameConfig.nLanguage == (int)Language.English)
            {
                for (int index = 0; index < m_Buttons.Length; index++)
                {
                    UnityEngine.Rect nTemp_Rect = m_Buttons[index].positionAndSize;
                    nTemp_Rect.x = 0.95f;
                    // One column with steps of 0.075, e.g. index 3 gets y = 0.02 + 0.225 = 0.245
                    // and height 0.06, which leaves a 0.015 gap between buttons.
                    nTemp_Rect.y = 0.02f + 0.075f * (index);
                    nTemp_Rect.width = 0.9f;
                    nTemp_Rect.height = 0.06f;
                    m_Buttons[index].setPositionAndSize(nTemp_Rect);
                }
            }
            else
            {
                for (int index = 0; index < m_Buttons.Length; index++)
                {
                    UnityEngine.Rect nTemp_Rect = m_Buttons[index].positionAndSize;
                    // Two columns: even indexes sit at x 0.25 and odd ones at 0.85, with rows
                    // every 0.16, e.g. index 5 gets x 0.85 and y = 0.02 + 0.16 * 2 = 0.34.
                    nTemp_Rect.x = 0.25f + 0.6f * (index % 2);
                    nTemp_Rect.y = 0.02f + 0.16f * (index / 2);
                    nTemp_Rect.width = 0.3f;
                    nTemp_Rect.height = 0.12f;
                    m_Buttons[index].setPositionAndSize(nTemp_Rect);
                }
            }

        }

    }

    // 返回程序
    private void OnReturn(iGUIButton caller)
    {
        // Passes this screen's scene id, RoadList_Prat, along with the button.
        ProcessControl.PushSceneButton(caller, (int)EnumScene.RoadList_Prat);
    }
    private void OnRoad(iGUIButton caller)
    {
        // 确认ButtonIndex
        int buttonIndex = -1;
        // A linear search for the caller's position in m_Buttons, which is the road index.
        for (int index = 0; index < m_Buttons.Length; index++)
        {
            if (m_Buttons[index].Equals(caller))
            {
                buttonIndex = index;
            }
        }
        // 没有相符的
        if (buttonIndex == -1)
        {
            // A caller that is not in the list leaves GameConfig unchanged and opens nothing.
            return;
        }

        // Both flags must be set before the explain screen opens, because it reads them.
        GameConfig.nIsRoad = true;
        GameConfig.nRoadIndex = buttonIndex;
        // The explain screen is opened only after both GameConfig values are written.
        ProcessControl.PopSceneButton(caller, (int)EnumScene.Explain);
    }

    ///---------------------------按钮函数-------------------------------------

    public void OnButton(iGUIButton caller)
    {
        // Every caller other than the return button goes to OnRoad, which ignores buttons it
        // cannot find.
        if (caller.Equals(_Button_Return))
        {
            OnReturn(caller);
        }
        else
        {
            OnRoad(caller);
        }
    }
}
