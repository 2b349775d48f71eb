/*
 * Fills and runs the player profile screen. Awake gives the window and buttons their images and
 * turns the two Weibo share buttons on only for Chinese, and Start moves part of the layout for
 * English. InitLayer is the refresh step: it reads the current save through PlayerSave and shows
 * the head image, the name, the sex label, the written-test result and the number of passed
 * levels, drawing each number as one or two digit images. OnButton sends the return and exam
 * buttons to ProcessControl, and the static instance set on wake lets other screens reach this
 * one.
 */
using System;
using UnityEngine;
using iGUI;

// 玩家信息界面
public class Code_PlayerInfo : MonoBehaviour
{
    // 窗口背景
    public iGUIImage _Image_Window;
    // 返回
    public iGUIButton _Button_Return;
    // 考试成绩
    public iGUIButton _Button_Exam;
    
    // 图像背景
    public iGUIImage _Image_PlayerInfo_Back;
    // 前背景
    public iGUIImage _Image_PlayerInfo_Front;
    // 新浪微博
    public iGUIButton _Button_Sina;
    // 腾讯微博
    public iGUIButton _Button_Tencent;

    // 全局容器
    public iGUIContainer _Container;
    // 玩家头像
    public iGUIImage m_Image_Head;
    // 玩家名字
    public iGUILabel m_Label_Name;
    // 玩家性别
    public iGUILabel _Lable_Sex;

    // 改变信息
    public iGUIButton _Button_Change;

    // 题库
    public iGUIImage _Image_Written0;
    // 题库
    public iGUIImage _Image_Written1;

    // 关卡
    public iGUIImage _Image_Level0;
    // 关卡
    public iGUIImage _Image_Level1;

    // 题库容器
    public iGUIContainer _Container_Written;
    // 关卡得分容器
    public iGUIContainer _Container_Level;
    /// <summary>
    /// Set in both Awake and Start; getInstance returns null until this component has woken.
    /// </summary>
    private static Code_PlayerInfo instance;

    /// <summary>
    /// A single digit 0-9 is appended to this prefix to pick a digit image, e.g. "numberorange7".
    /// </summary>
    private static string STRING_NUMBER_ORANGE = "Number/NumberOrange/numberorange";
    /// <summary>
    /// Shown in place of the score digits once the written test is passed.
    /// </summary>
    private static string STRING_WRITTEN_PASS = "PlayerInfo/playerInfo_written_Pass";

    ///---------------------------接口函数-------------------------------------
    public static Code_PlayerInfo getInstance()
    {
        return instance;
    }

    // 初始化
    void Awake()
    {
        instance = this;

        Code_Tools.setImage(_Image_Window, "PlayerInfo/playerInfoWindow");
        Code_Tools.setImage(_Button_Return, "Common/return_orange", "Common/return_blue");
        Code_Tools.setImage(_Image_PlayerInfo_Back, "PlayerInfo/playerInfo_image_back");
        Code_Tools.setImage(_Image_PlayerInfo_Front, "PlayerInfo/playerInfo_image_front");
        Code_Tools.setImage(_Button_Change, "PlayerInfo/button_player_change_orange", "PlayerInfo/button_player_change_blue");
        Code_Tools.setImage(_Button_Exam, "PlayerInfo/playerinfo_exam", "PlayerInfo/playerinfo_exam_pushed");

        // 非试用版微博开启
        if (GameConfig.nLanguage == (int)Language.Chinese)
        {
            // Only Chinese gets the Sina and Tencent art and enabled buttons; every other language
            // leaves both disabled.
            Code_Tools.setImage(_Button_Sina, "PopUp-1/sina_text_blue", "PopUp-1/sina_text_orange");
            Code_Tools.setImage(_Button_Tencent, "PopUp-1/tencent_text_blue", "PopUp-1/tencent_text_orange");
            _Button_Sina.setEnabled(true);
            _Button_Tencent.setEnabled(true);
        }
        else
        {
            _Button_Sina.setEnabled(false);
            _Button_Tencent.setEnabled(false);
        }
    }
    void Start()
    {
        instance = this;

        // English moves the name label and the two score containers to fit its own layout.
        if (GameConfig.nLanguage == (int)Language.English)
        {
            m_Label_Name.setX(0.75f);
            _Container_Level.setX(0.06f);
            _Container_Written.setX(0.55f);
        }
    }
    // 背景画面
    void Update()
    {
        if (_Container.enabled)
        {
            PlayerData nTemp_PlayerData = PlayerSave.getInstance().getPlayerData();
            TimeSpan nDate = System.DateTime.Now - nTemp_PlayerData.nCardDate;
        }
    }

    // 初始化界面
    public void InitLayer()
    {
        // 刷新界面
        iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.PlayerInfo);
        // Read fresh on each call, so the screen shows whatever the save holds at the moment it
        // opens.
        PlayerData nTemp_PlayerData = PlayerSave.getInstance().getPlayerData();

        // 刷新头像
        Code_Tools.setImage(m_Image_Head, nTemp_PlayerData.nImage);
        // 刷新玩家名字
        m_Label_Name.label.text = nTemp_PlayerData.nName;
        // 刷新性别
        if (nTemp_PlayerData.nSex == 0)
        {
            // An nSex of 0 picks the girl text; any other value picks the boy text.
            _Lable_Sex.label.text = LanguageText.cur_text_girl;
        }
        else
        {
            _Lable_Sex.label.text = LanguageText.cur_text_boy;
        }

        // 刷新题库成绩
        if (nTemp_PlayerData.nInfoWritten.nPass)
        {
            // A passed test takes priority over the score: the pass image fills the centred slot
            // and the second digit image is hidden.
            _Image_Written0.setPositionAndSize(new UnityEngine.Rect(0.5f, 0.5f, 1, 1));
            _Image_Written1.setEnabled(false);
            Code_Tools.setImage(_Image_Written0, STRING_WRITTEN_PASS);
        }
        else if (nTemp_PlayerData.nInfoWritten.nScore / 10 == 0)
        {
            // A score under 10 has a tens value of 0, so only the units digit is shown centred,
            // e.g. 7 gives digit 7 at x 0.5 with the second image off.
            _Image_Written0.setPositionAndSize(new UnityEngine.Rect(0.5f, 0.5f, 1, 1));
            _Image_Written1.setEnabled(false);
            Code_Tools.setImage(_Image_Written0, STRING_NUMBER_ORANGE + (nTemp_PlayerData.nInfoWritten.nScore % 10).ToString());
        }
        else
        {
            // Two digits share the space as two half-width images, e.g. score 37 puts 37/10 = 3 at
            // x 0 and 37%10 = 7 at x 1.
            _Image_Written0.setPositionAndSize(new UnityEngine.Rect(0.0f, 0.5f, 0.5f, 1));
            _Image_Written1.setPositionAndSize(new UnityEngine.Rect(1, 0.5f, 0.5f, 1));
            _Image_Written1.setEnabled(true);
            Code_Tools.setImage(_Image_Written0, STRING_NUMBER_ORANGE + (nTemp_PlayerData.nInfoWritten.nScore / 10).ToString());
            Code_Tools.setImage(_Image_Written1, STRING_NUMBER_ORANGE + (nTemp_PlayerData.nInfoWritten.nScore % 10).ToString());
        }

        // 刷新关卡成绩
        int passCount = 0;
        // Counts the true entries in nLevelPass, so the level figure is the number of passed
        // levels, not the highest one.
        for(int i=0; i<nTemp_PlayerData.nLevelPass.Length; i++)
        {
            if (nTemp_PlayerData.nLevelPass[i])
                passCount++;
        }
        // The same one-or-two-digit layout as the score, e.g. 12 passed levels show digit 1 in
        // _Image_Level0 and digit 2 in _Image_Level1.
        if (passCount / 10 == 0)
        {
            _Image_Level0.setPositionAndSize(new UnityEngine.Rect(0.5f, 0.5f, 1, 1));
            _Image_Level1.setEnabled(false);
            Code_Tools.setImage(_Image_Level0, STRING_NUMBER_ORANGE + (passCount % 10).ToString());
        }
        else
        {
            _Image_Level0.setPositionAndSize(new UnityEngine.Rect(0.0f, 0.5f, 0.5f, 1));
            _Image_Level1.setPositionAndSize(new UnityEngine.Rect(1, 0.5f, 0.5f, 1));
            _Image_Level1.setEnabled(true);
            Code_Tools.setImage(_Image_Level0, STRING_NUMBER_ORANGE + (passCount / 10).ToString());
            Code_Tools.setImage(_Image_Level1, STRING_NUMBER_ORANGE + (passCount % 10).ToString());
        }
    }

    // 微博
    public void OnSina()
    {
        // Sina passes 0 as the first argument and OnTencent passes 1, with -1 as the second in
        // both.
        WeiBo.getInstance.WBLevel(0, -1);
    }
    public void OnTencent()
    {
        WeiBo.getInstance.WBLevel(1, -1);
    }

    ///---------------------------按钮函数-------------------------------------

    public void OnButton(iGUIButton caller)
    {
        // Buttons are matched by Equals, and a caller that is neither of the two buttons is
        // ignored.
        if (caller.Equals(_Button_Return))
        {
            // Return closes this profile screen. The exam button replaces it with the exam list.
            ProcessControl.PushSceneButton(caller, (int)EnumScene.PlayerInfo);
        }
        else if(caller.Equals(_Button_Exam))
        {
            // Passes the current scene (PlayerInfo) and the target scene (SubjectList_Exam) to
            // ProcessControl.
            ProcessControl.PopSceneButton_RemoveCur(caller, (int)EnumScene.PlayerInfo, (int)EnumScene.SubjectList_Exam);
        }
    }
}
