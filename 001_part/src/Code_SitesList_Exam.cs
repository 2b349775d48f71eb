/*
 * Runs the exam site list: three sites drawn from the player's nRandomSite, which unlock one after
 * another. InitLayer resets the widgets, shows each site's image and a life digit of 2 minus
 * nInfoSite.nLife (e.g. nLife 0 shows 2), and then, from the first site not yet passed, marks
 * passed sites and locks the later ones. Once all three are passed, the title and life images give
 * way to the pass image. OnSite applies the same order before it loads the game scene.
 */
using UnityEngine;
using iGUI;

// 考试关卡列表界面
public class Code_SitesList_Exam : MonoBehaviour
{
    // 关卡按钮
    public iGUIButton m_Button_Site0;
    public iGUIButton m_Button_Site1;
    public iGUIButton m_Button_Site2;

    // 生命
    public iGUIImage m_Image_Life;

    // 通过
    public iGUIImage m_Image_Pass;

    // 标题
    public iGUIImage m_Image_Title;

    private static Code_SitesList_Exam instance;

    private static string STRING_PASS = "SiteList_Exam/Pass";
    private static string STRING_ERROR = "SiteList_Exam/Disable";
    private static string STRING_NUMBER = "Number/NumberOrange/numberorange";
    /// <summary>
    /// The site value is appended to this prefix, e.g. nValue0 of 4 gives "SiteList_Exam/site04".
    /// </summary>
    private static string STRING_SITE = "SiteList_Exam/site0";

    ///---------------------------------Com------------------
    public static Code_SitesList_Exam getInstance()
    {
        return instance;
    }

    ///---------------------------------初始化------------
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        instance = this;
    }

    // 进入场景初始化
    public void InitLayer()
    {
        PlayerData nTemp_PlayerData = PlayerSave.getInstance().getPlayerData();

        m_Image_Title.setEnabled(true);
        m_Image_Pass.setEnabled(false);
        m_Image_Life.setEnabled(true);

        // Reset to active on every call, because an earlier call may have left buttons passive.
        m_Button_Site0.passive = false;
        m_Button_Site1.passive = false;
        m_Button_Site2.passive = false;

        // 图片文字
        Code_Tools.setImage(m_Button_Site0, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue0, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue0);
        Code_Tools.setImage(m_Button_Site1, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue1, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue1);
        Code_Tools.setImage(m_Button_Site2, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue2, STRING_SITE + nTemp_PlayerData.nRandomSite.nValue2);

        // 图片生命
        Code_Tools.setImage(m_Image_Life, STRING_NUMBER + "" + (2 - nTemp_PlayerData.nInfoSite.nLife));

        // 修改关卡
        if (!nTemp_PlayerData.nRandomSite.nPass0)
        {
            // The first site is not yet passed, so the other two are made passive and shown with
            // the disabled image.
            m_Button_Site1.passive = true;
            m_Button_Site2.passive = true;
            Code_Tools.setImage(m_Button_Site0, null);
            Code_Tools.setImage(m_Button_Site1, STRING_ERROR);
            Code_Tools.setImage(m_Button_Site2, STRING_ERROR);
        }
        else if (!nTemp_PlayerData.nRandomSite.nPass1)
        {
            // The first site is passed: it shows the pass image, and only the third site stays
            // locked.
            m_Button_Site2.passive = true;
            Code_Tools.setImage(m_Button_Site0, STRING_PASS);
            Code_Tools.setImage(m_Button_Site1, null);
            Code_Tools.setImage(m_Button_Site2, STRING_ERROR);
        }
        else if (!nTemp_PlayerData.nRandomSite.nPass2)
        {
            Code_Tools.setImage(m_Button_Site0, STRING_PASS);
            Code_Tools.setImage(m_Button_Site1, STRING_PASS);
            Code_Tools.setImage(m_Button_Site2, null);
        }
        // 通过了所有场景
        else
        {
            // All three sites are passed: the title and life images are hidden and the pass image
            // is shown.
            m_Image_Title.setEnabled(false);
            m_Image_Pass.setEnabled(true);
            m_Image_Life.setEnabled(false);

            Code_Tools.setImage(m_Button_Site0, STRING_PASS);
            Code_Tools.setImage(m_Button_Site1, STRING_PASS);
            Code_Tools.setImage(m_Button_Site2, STRING_PASS);
        }
    }

    ///---------------------------------按钮函数------------
    public void OnSite(int index)
    {
        // 处理逻辑
        PlayerData nTemp_PlayerData = PlayerSave.getInstance().getPlayerData();
        // Site 1 needs nPass0 and site 2 needs nPass1, and site 0 is always allowed. The index
        // does not choose the scene: each allowed click loads nGameScene.
        if (index == 1 && (!nTemp_PlayerData.nRandomSite.nPass0))
        {
            return;
        }

        if (index == 2 && (!nTemp_PlayerData.nRandomSite.nPass1))
        {
            return;
        }

        // 开始游戏
        Code_Tools.LoadLevel(SceneName.nGameScene, false);
    }
}
