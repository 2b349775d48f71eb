/*
 * Connects the menu scene's iGUI elements to the code of each screen: every event handler forwards
 * a click, a text change or a container being enabled to that screen's singleton, and getContainer
 * maps EnumScene numbers to the containers ProcessControl hides and shows. Awake stores the
 * instance that the screens and ProcessControl reach through getInstance; when the menu scene is
 * loaded again the new instance differs, and ProcessControl starts its screen stack over at the
 * title. Start hands the root and the default image to Code_GameSave.
 */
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
	public iGUIContainer main_container;
	[HideInInspector]
	public iGUIContainer options_container;
	[HideInInspector]
	public iGUIContainer mode_container;
	[HideInInspector]
	public iGUIContainer subject_container;
	[HideInInspector]
	public iGUIContainer exam_container;
	[HideInInspector]
	public iGUIContainer sites_container;
	[HideInInspector]
	public iGUIContainer written_container;
	[HideInInspector]
	public iGUIContainer create_container;
	[HideInInspector]
	public iGUIContainer playerInfo_container;
	[HideInInspector]
	public iGUIContainer chapter_container;
	[HideInInspector]
	public iGUIContainer road_container;
	[HideInInspector]
	public iGUIContainer explain_container;
	/// <summary>
	/// The two popups have no case in getContainer, so they never sit on ProcessControl's screen
	/// stack; they are enabled directly, as playerInfo_Change_ClickUp does, and can be hidden
	/// through the container argument of ProcessControl's button methods.
	/// </summary>
	[HideInInspector]
	public iGUIContainer popup_createwarn_container;
	[HideInInspector]
	public iGUIContainer popup_playerlist_container;
	
	/// <summary>
	/// Replaced by each Awake, so it holds the menu scene woken last and is null before any has
	/// woken.
	/// </summary>
	private static iGUICode_MainScene instance;
	/// <summary>
	/// Starts at the title screen and changes only through SetCurScene.
	/// </summary>
	private int m_CurScene = (int)EnumScene.MainScene;
	
	private void Awake()
	{
		instance = this;
	}
	
	public static iGUICode_MainScene getInstance()
	{
		return instance;
	}
	
	// The following methods are called only once when the scene starts to initialize its values/components.
	private void Start()
	{
		Code_GameSave.getInstance().setButtonSound(root1);
		Code_GameSave.getInstance().setImageMusic(_Image_Default);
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
		// Screen numbers without a case, such as an out-of-range value, give null, which
		// ProcessControl's show skips; for example (int)EnumScene.WrittenChapter gives
		// chapter_container.
		switch((EnumScene)scene)
		{
		case EnumScene.MainScene:			return main_container;
		case EnumScene.OptionScene:			return options_container;
		case EnumScene.ModeScene_Prat:		return mode_container;
		case EnumScene.SubjectList_Prat:	return subject_container;
		case EnumScene.SubjectList_Exam:	return exam_container;
		case EnumScene.SitesList_Prat:		return sites_container;
		case EnumScene.WrittenListScene:	return written_container;
		case EnumScene.CreateSelfScene:		return create_container;
		case EnumScene.PlayerInfo:			return playerInfo_container;
		case EnumScene.WrittenChapter:		return chapter_container;
		case EnumScene.RoadList_Prat:		return road_container;
		case EnumScene.Explain:				return explain_container;
		}
		return null;
	}
	
	// The following methods are linked with the event handler of the corresponding IGUI elements.
	
	// Title screen
	public void main_ClickUp(iGUIButton caller)
	{
		Code_MainScene.getInstance.OnButton(caller);
	}
	
	public void main_Sina_ClickUp(iGUIButton caller)
	{
		Code_MainScene.getInstance.OnSina();
	}
	
	public void main_Tencent_ClickUp(iGUIButton caller)
	{
		Code_MainScene.getInstance.OnTecent();
	}
	
	// Options
	public void options_container_Enable(iGUIContainer caller)
	{
		Code_Options.getInstance.EnableDisplay();
	}
	
	/// <summary>
	/// Fires when the options container is disabled, as when ProcessControl closes it or opens
	/// another screen over it, so the options screen can undo what EnableDisplay set up.
	/// </summary>
	public void options_container_Disable(iGUIContainer caller)
	{
		Code_Options.getInstance.DisabledDisplay();
	}
	
	public void options_ClickUp(iGUIButton caller)
	{
		Code_Options.getInstance.OnButton(caller);
	}
	
	// Mode menu
	public void mode_container_Enable(iGUIContainer caller)
	{
		// Fires each time the mode container is enabled, including when ProcessControl shows it
		// again on the way back, so InitLayer runs on every visit rather than once.
		Code_ModeScene.getInstance().InitLayer();
	}
	
	public void mode_ClickUp(iGUIButton caller)
	{
		Code_ModeScene.getInstance().OnButton(caller);
	}
	
	public void mode_Road_ClickUp(iGUIButton caller)
	{
		Code_ModeScene.getInstance().OnRoad();
	}
	
	// Warning popup: create a player first
	public void popup_createwarn_ClickUp(iGUIButton caller)
	{
		Code_PopUp_0.getInstance().OnCreate(caller);
	}
	
	// Practice subjects
	public void subject_ClickUp(iGUIButton caller)
	{
		Code_Sublist_Pratice.getInstance().OnButton(caller);
	}
	
	// Written practice menu
	public void written_container_Enable(iGUIContainer caller)
	{
		Code_WittenList.getInstance().InitLayer();
	}
	
	public void written_ClickUp(iGUIButton caller)
	{
		Code_WittenList.getInstance().OnButton(caller);
	}
	
	// Chapter list
	public void chapter_ClickUp(iGUIButton caller)
	{
		Code_ChapterList.getInstance().OnButton(caller);
	}
	
	// Site list
	public void sites_Return_ClickUp(iGUIButton caller)
	{
		Code_SiteList_Pratice.getInstance().OnReturn(caller);
	}
	
	public void sites_Site_ClickUp(iGUIButton caller)
	{
		Code_SiteList_Pratice.getInstance().OnSite(caller);
	}
	
	// Road list
	public void road_container_Enable(iGUIContainer caller)
	{
		Code_RoadList.getInstance().enableLayer();
	}
	
	public void road_ClickUp(iGUIButton caller)
	{
		Code_RoadList.getInstance().OnButton(caller);
	}
	
	// Explanation
	public void explain_container_Enable(iGUIContainer caller)
	{
		Code_SiteExplain.getInstance().enableLayer();
	}
	
	public void explain_ClickUp(iGUIButton caller)
	{
		Code_SiteExplain.getInstance().OnButton(caller);
	}
	
	// Exam grid
	public void exam_container_Enable(iGUIContainer caller)
	{
		Code_Sublist_Exam0.getInstance().enableLayer();
	}
	
	public void exam_ClickUp(iGUIButton caller)
	{
		Code_Sublist_Exam0.getInstance().OnButton(caller);
	}
	
	// Create a player
	public void create_container_Enable(iGUIContainer caller)
	{
		Code_CreateSelf.getInstance.EnableDisplay();
	}
	
	public void create_ClickUp(iGUIButton caller)
	{
		Code_CreateSelf.getInstance.OnButton(caller);
	}
	
	public void create_Boy_ClickUp(iGUIButton caller)
	{
		Code_CreateSelf.getInstance.OnBoy();
	}
	
	public void create_Girl_ClickUp(iGUIButton caller)
	{
		Code_CreateSelf.getInstance.OnGirl();
	}
	
	// Portrait buttons _Button_<row><column>
	public void create_Head_ClickUp(iGUIButton caller)
	{
		// The row and column are the two characters after the eight of "_Button_": a button named
		// _Button_12 gives OnHead(1, 2); each takes one digit, and a name shorter than ten
		// characters throws.
		Code_CreateSelf.getInstance.OnHead(caller.variableName[8] - '0', caller.variableName[9] - '0');
	}
	
	public void _TextField_Name_ValueChange(iGUITextfield caller)
	{
		Code_CreateSelf.getInstance.OnTextFieldName_ValueChange();
	}
	
	// Player info
	public void playerInfo_container_Enable(iGUIContainer caller)
	{
		Code_PlayerInfo.getInstance().InitLayer();
	}
	
	public void playerInfo_ClickUp(iGUIButton caller)
	{
		Code_PlayerInfo.getInstance().OnButton(caller);
	}
	
	public void playerInfo_Sina_ClickUp(iGUIButton caller)
	{
		Code_PlayerInfo.getInstance().OnSina();
	}
	
	public void playerInfo_Tencent_ClickUp(iGUIButton caller)
	{
		Code_PlayerInfo.getInstance().OnTencent();
	}
	
	public void playerInfo_Change_ClickUp(iGUIButton caller)
	{
		// The player info screen stays visible but is made passive so it takes no clicks while the
		// player list popup is open; the popup is enabled directly, so ProcessControl's stack is
		// unchanged.
		playerInfo_container.passive = true;
		popup_playerlist_container.setEnabled(true);
	}
	
	// Player list popup
	public void popup_playerlist_container_Enable(iGUIContainer caller)
	{
		// Enabling the popup fires this handler, so InitPlayer runs on each opening, including the
		// one from the Change button.
		Code_PlayerList.getInstance().InitPlayer();
	}
	
	public void popup_playerlist_ClickUp(iGUIButton caller)
	{
		Code_PlayerList.getInstance().OnButton(caller);
	}
}
