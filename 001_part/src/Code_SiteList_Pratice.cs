/*
 * Runs the practice parking-site list. Awake collects the buttons under the scroll view and gives
 * each one images named by its position. Start lays them out in one column for English, with a
 * taller and narrower scroll area, or in two columns otherwise. OnSite stores the clicked position
 * as the parking index, clears the road flag and opens the explain screen, and OnReturn goes back
 * through ProcessControl.
 */
using UnityEngine;
using iGUI;

// 练习
public class Code_SiteList_Pratice : MonoBehaviour
{
    public iGUIImage _Image_Window;
    // 返回
    public iGUIButton _Button_Return;
    // 道路类型
    public iGUIScrollView _ScrollView;

    // 所有关卡按钮
    private iGUIButton[] m_Buttons;

    ///----------------------Com---------------------
    private static Code_SiteList_Pratice instance;
    public static Code_SiteList_Pratice getInstance()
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

        m_Buttons = _ScrollView.GetComponentsInChildren<iGUIButton>();
        for (int index = 0; index < m_Buttons.Length; index++)
        {
            // The image names end with the button position, e.g. index 3 uses "Sites/site03" for
            // up and "Sites/site13" for down.
            Code_Tools.setImage(m_Buttons[index], "Sites/site0" + index, "Sites/site1" + index);
        }
    }

    void Start()
    {
        // 设置 日文关卡页面
        if (GameConfig.nLanguage == (int)Language.English)
        {
            for (int index = 0; index < m_Buttons.Length; index++)
            {
                UnityEngine.Rect nTemp_Rect = m_Buttons[index].positionAndSize;
                nTemp_Rect.x = 0.95f;
                // One column with steps of 0.1, e.g. index 4 gets y = 0.02 + 0.4 = 0.42 and height
                // 0.07.
                nTemp_Rect.y = 0.02f + 0.1f * (index);
                nTemp_Rect.width = 0.9f;
                nTemp_Rect.height = 0.07f;
                m_Buttons[index].setPositionAndSize(nTemp_Rect);
            }
            // The one-column layout for English needs a scroll area twice the view height.
            _ScrollView.setAreaHeight(2);
            _ScrollView.setWidth(0.95f);
        }
        else
        {
            for (int index = 0; index < m_Buttons.Length; index++)
            {
                UnityEngine.Rect nTemp_Rect = m_Buttons[index].positionAndSize;
                nTemp_Rect.x = 0.25f + 0.6f * (index % 2);
                // Two columns with rows every 0.23, e.g. index 5 gets x 0.85 and y = 0.02 + 0.23 *
                // 2 = 0.48.
                nTemp_Rect.y = 0.02f + 0.23f * (index / 2);
                nTemp_Rect.width = 0.3f;
                nTemp_Rect.height = 0.15f;
                m_Buttons[index].setPositionAndSize(nTemp_Rect);
            }
        }
    }

    // 返回标准界面
    public void OnReturn(iGUIButton caller)
    {
        ProcessControl.PushSceneButton(caller, (int)EnumScene.SitesList_Prat);
    }

    // 点击关卡
    public void OnSite(iGUIButton caller)
    {
        // 确认ButtonIndex
        int buttonIndex = -1;
        // A linear search for the caller's position, which becomes the parking index.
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
            return;
        }

        // Clearing nIsRoad makes the explain screen use the parking arrays and nParkingIndex when
        // it loads a scene.
        GameConfig.nIsRoad = false;
        GameConfig.nParkingIndex = buttonIndex;
        ProcessControl.PopSceneButton(caller, (int)EnumScene.Explain);
    }
}
