/*
 * Holds a main container, four images and a sex value, and registers itself as the static instance
 * in Awake and Start. Its display and choice methods take no action.
 */
using UnityEngine;
using iGUI;

public class Code_PopUp_ChoiceImage : MonoBehaviour
{
    // 全局容器
    public iGUIContainer _Container_Main;
    public iGUIImage _Image_00;
    public iGUIImage _Image_01;
    public iGUIImage _Image_02;
    public iGUIImage _Image_03;

    // 性别
    public int m_SexValue = -2;
    
    private static Code_PopUp_ChoiceImage instance;
    ///---------------------------接口函数-------------------------------------

    public static Code_PopUp_ChoiceImage getInstance
    {
        get { return instance; }
    }
    // 初始化
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        instance = this;
    }
    public void EnableDisplay()
    {
    }

    public void DisabledDisplay()
    {
    }

    public void OnChoice(int index)
    {
    }
}
