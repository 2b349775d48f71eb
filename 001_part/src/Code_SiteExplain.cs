/*
 * Runs the explanation screen shown before a course. initLayer runs once, from Start or from
 * enableLayer, whichever comes first: it caches the labels under the scroll view and the
 * explanation text from LanguageText. enableLayer rereads the text, shows the parking demo image
 * for reverse parking only, stacks the labels top to bottom and sizes the scroll area to fit them.
 * Continue and Lession set the game mode and load a scene picked from SceneName arrays by the road
 * flag and index that the list screens stored in GameConfig.
 */
using System;
using UnityEngine;
using iGUI;

// 关卡的解释界面
public class Code_SiteExplain : MonoBehaviour
{
    // 界面元素
    // ScrollView
    public iGUIContainer _Container;
    public iGUIButton _Button_Return;
    public iGUIButton _Button_Continue;
    public iGUIButton _Button_Lession;
    public iGUIScrollView _ScorllView;

    private iGUILabel[] m_LableArray;
    // 消息
    private string[] m_ExplainText;
    private string m_ExplainImagePath;
    public iGUIImage _Image;

    // 初始化
    private bool m_bInit = false;

    ///---------------------------组件------------------------------
    private static Code_SiteExplain instance;
    public static Code_SiteExplain getInstance()
    {
        return instance;
    }
    ///---------------------------事务------------------------------
    private void Awake()
    {
        instance = this;

        Code_Tools.setImage(_Button_Return, "Common/return_orange", "Common/return_blue");
        Code_Tools.setImage(_Button_Continue, "MainScene/start_blue", "MainScene/start_orange");
        Code_Tools.setImage(_Button_Lession, "Sites/demo", true);
    }

    void Start()
    {
        if (!m_bInit)
        {
            initLayer();
        }
    }

    void initLayer()
    {
        // Set at the start, so neither Start nor enableLayer runs this body a second time.
        m_bInit = true;
        m_LableArray = _ScorllView.GetComponentsInChildren<iGUILabel>();

        m_ExplainText = LanguageText.curExplainString;
        m_ExplainImagePath = LanguageText.curExplainImagePath;
    }

    public void enableLayer()
    {
        if (!m_bInit)
        {
            initLayer();
        }
        iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.Explain);
        // Read again on every enable, so changes to LanguageText's current explanation appear the
        // next time the screen opens.
        m_ExplainText = LanguageText.curExplainString;
        m_ExplainImagePath = LanguageText.curExplainImagePath;

        // Each visit starts scrolled to the top, and content is placed from offsetY 20 downward.
        _ScorllView.setScrollPosition(new Vector2(0, 0));
        float offsetY = 20.0f;
        // 停车关卡示意图
        if (GameConfig.nIsRoad == false && GameConfig.nParkingIndex == (int)ParkingType.Reverse)
        {
            // Only reverse parking (not a road, with nParkingIndex equal to Reverse) shows the
            // demo image, and the text then starts below the image's bottom edge: 20 + y + height.
            Code_Tools.setImage(_Image, "Sites/parkingdemo3");
            offsetY += _Image.positionAndSize.height + _Image.positionAndSize.y;
            _Image.setEnabled(true);
        }
        else
        {
            _Image.setEnabled(false);
        }        
        
        

        for (int index = 0; index < m_LableArray.Length; index++)
        {
            iGUILabel label = m_LableArray[index];
            // Labels beyond the number of text lines are hidden, and text lines beyond the number
            // of labels are never shown.
            if (index < m_ExplainText.Length)
            {
                label.setY(offsetY);
                label.label.text = m_ExplainText[index];
                label.setEnabled(true);
                // collapseHeight runs before rect.height is read, so each label sits right under
                // the one before at its fitted height, e.g. start 20 with labels 40 and 60 tall
                // puts the second at 60 and ends at 120.
                label.collapseHeight();
                offsetY += label.rect.height;

            }
            else
            {
                label.setEnabled(false);
            }
        }
        
        // Adds a bottom margin of 50, so the example above ends at 170.
        offsetY += 50;

        UnityEngine.Debug.Log("enableLayer:offsetY = "  + offsetY + " _ScorllView.rect.height=" + _ScorllView.rect.height);

        // The area height is set as a ratio of the view height: content that fits gives 1, and
        // e.g. offsetY 900 in a 300-high view gives 3.
        if (_ScorllView.rect.height > offsetY)
        {
            _ScorllView.setAreaHeight(1);
        }
        else
        {
            _ScorllView.setAreaHeight(offsetY / _ScorllView.rect.height);
        }
    }

    public void OnContinue()
    {
        // Game mode plays the course; OnLession uses Demo mode. Either way the scene comes
        // from the index saved by the list screen.
        GameConfig.nGameMode = (int)GameMode.Game;
        if (GameConfig.nIsRoad)
        {
            // The stored index is used directly as the array position, so it must be within
            // nRoadLevelName (or nParkingLevelName below).
            Code_Tools.LoadLevel(SceneName.nRoadLevelName[GameConfig.nRoadIndex], false);
        }
        else
        {
            Code_Tools.LoadLevel(SceneName.nParkingLevelName[GameConfig.nParkingIndex], false);
        }
    }
    public void OnLession()
    {
        GameConfig.nGameMode = (int)GameMode.Demo;
        if (GameConfig.nIsRoad)
        {
            Code_Tools.LoadLevel(SceneName.nRoadDemoName[GameConfig.nRoadIndex], false);
        }
        else
        {
            Code_Tools.LoadLevel(SceneName.nParkingDemoName[GameConfig.nParkingIndex], false);
        }
    }

    // 返回上个界面
    private void OnReturn(iGUIButton caller)
    {
        ProcessControl.PushSceneButton(caller, (int)EnumScene.Explain);
    }

    // Button
    public void OnButton(iGUIButton caller)
    {
        // Each of the three buttons is matched by Equals, and any other caller does nothing.
        if (caller.Equals(_Button_Lession))
        {
            OnLession();
        }
        else if (caller.Equals(_Button_Continue))
        {
            OnContinue();
        }
        else if (caller.Equals(_Button_Return))
        {
            OnReturn(caller);
        }
    }
}
