/*
 * Shows a warning popup before a player is created. Awake registers the static instance and sets
 * the popup art. EnableLayer marks the main scene's mode container passive and enables the warning
 * container. OnCreate hands the create button, the CreateSelfScene target and that container to
 * ProcessControl.
 */
using UnityEngine;
using iGUI;

// 创建警告弹窗
public class Code_PopUp_0 : MonoBehaviour
{
    // 窗口背景
    public iGUIImage _Image_Window;
    // 警告图标
    public iGUIImage _Image_Warn_Icon;
    // 警告标题
    public iGUIImage _Image_Title;
    // 警告内容
    public iGUIImage _Image_Text;
    // 确认
    public iGUIButton _Button_OK;
    private static Code_PopUp_0 instance;

    ///---------------------------接口函数-------------------------------------
    
    public static Code_PopUp_0 getInstance()
    {
        return instance;
    }
    // 初始化
    void Awake()
    {
        instance = this;
        
        Code_Tools.setImage(_Image_Window, "PopUp-0/popup_red");
        Code_Tools.setImage(_Image_Warn_Icon, "PopUp-0/warn_icon");
        Code_Tools.setImage(_Image_Title, "PopUp-0/warn_text");
        Code_Tools.setImage(_Image_Text, "PopUp-0/create_text");
        Code_Tools.setImage(_Button_OK, "PopUp-0/create_orange", "PopUp-0/create_blue");
    }
    void Start()
    {
        
    }

    public void EnableLayer()
    {
        // The mode container is made passive before the warning container is enabled, so the popup
        // opens over a screen that has been set passive.
        iGUICode_MainScene.getInstance().mode_container.passive = true;
        iGUICode_MainScene.getInstance().popup_createwarn_container.setEnabled(true);
    }
    public void DisableLayer()
    {
        
    }
    public void OnCreate(iGUIButton caller)
    {
        // Goes on to the create-player screen and hands over the warning container to be closed.
        ProcessControl.PopSceneButton(caller, (int)EnumScene.CreateSelfScene, iGUICode_MainScene.getInstance().popup_createwarn_container);
    }
}
