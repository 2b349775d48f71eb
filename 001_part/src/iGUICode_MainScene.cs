using UnityEngine;
using iGUI;

public class iGUICode_MainScene : MonoBehaviour
{
	// The IGUI variables will be automatically assigned in run-time.
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUIImage _Image_Default;
	[HideInInspector]
	public iGUIContainer mode_container;
	[HideInInspector]
	public iGUIContainer popup_createwarn_container;
	[HideInInspector]
	public iGUIContainer popup_playerlist_container;
	[HideInInspector]
	public iGUIContainer playerInfo_container;
	
	private static iGUICode_MainScene instance;
	private int m_CurScene = (int)EnumScene.MainScene;
	
	private void Awake()
	{
		instance = this;
	}
	
	public static iGUICode_MainScene getInstance()
	{
		return instance;
	}
	
	public void SetCurScene(int scene)
	{
		m_CurScene = scene;
	}
	
	/// <summary>
	/// The container of a menu screen (EnumScene number).
	/// </summary>
	public iGUIContainer getContainer(int scene)
	{
		switch((EnumScene)scene)
		{
		case EnumScene.ModeScene_Prat:	return mode_container;
		case EnumScene.PlayerInfo:		return playerInfo_container;
		}
		return null;
	}
	
	public void playerInfo_container_Enable(iGUIContainer caller)
	{
		Code_PlayerInfo.getInstance().InitLayer();
	}
}
