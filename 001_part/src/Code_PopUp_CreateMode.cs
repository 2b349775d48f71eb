/*
 * Registers itself as the static instance on wake and exposes it through a property. Its button
 * handlers and setData take no action.
 */
using UnityEngine;
using iGUI;

// 创建方式界面
public class Code_PopUp_CreateMode : MonoBehaviour
{
    private static Code_PopUp_CreateMode instance;

    ///---------------------------接口函数-------------------------------------
    
    public static Code_PopUp_CreateMode getInstance
    {
        // A property rather than a method, so callers write getInstance without parentheses.
        get { return instance; }
    }
    // 初始化
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }

    ///---------------------------按钮函数-------------------------------------
    public void OnSelf(iGUIButton caller)
    {
    }
    // 微博
    public void OnTencent()
    {
    }
    public void OnSina()
    {
    }

    ///---------------------------初始化判定-------------------------------------
    public void setData(string url)
    {
    }
}
