/*
 * Written-practice menu that launches the written scene in one of several modes. InitLayer loads
 * the error and favourite topic sets and enables their buttons only when a set holds at least one
 * topic. It stores that result in two flags, which OnError and OnFav check before acting. The
 * other handlers either set GameConfig.nWrittenType and load a written scene or pop the chapter
 * scene, and OnButton routes clicks by matching the caller.
 */
using UnityEngine;
using iGUI;

public class Code_WittenList : MonoBehaviour {
    public iGUIImage _Image_Window; 
    public iGUIButton _Button_Return;
	public iGUIButton _Button_Chapter; 
	public iGUIButton _Button_Sequence;
	public iGUIButton _Button_Random;
	public iGUIButton m_Button_Error;
	public iGUIButton m_Button_Fav;
	public iGUIButton _Button_Self;

	/// <summary>
	/// Set by InitLayer from the error topics' count; while false, the error button shows disabled
	/// art and OnError does nothing.
	/// </summary>
	private bool m_Error_Enadbled = false;
	/// <summary>
	/// Follows the same rule for the favourites button and OnFav.
	/// </summary>
	private bool m_Fav_Enabled = false;
	private static Code_WittenList instance;
    public static Code_WittenList getInstance()
    {
	    return instance;
    } 
	private static string STRING_ERROR_NORMAL = "WriteList/written_bt_3_orange";
	private static string STRING_ERROR_PUSHED = "WriteList/written_bt_3_blue";
	private static string STRING_ERROR_DISABLED = "WriteList/written_bt_3_disable";
	
	private static string STRING_FAV_NORMAL = "WriteList/written_bt_4_orange";
	private static string STRING_FAV_PUSHED = "WriteList/written_bt_4_blue";
	private static string STRING_FAV_DISABLED = "WriteList/written_bt_4_disable";
	
	void Awake()
	{
		instance = this;
		Code_Tools.setImage(_Image_Window,"Common/window_narrow_middle");
		Code_Tools.setImage(_Button_Return,"Common/return_orange","Common/return_blue");
		Code_Tools.setImage(_Button_Chapter,"WriteList/written_bt_0_orange","WriteList/written_bt_0_blue");
		Code_Tools.setImage(_Button_Sequence,"WriteList/written_bt_1_orange","WriteList/written_bt_1_blue");
		Code_Tools.setImage(_Button_Random,"WriteList/written_bt_2_orange","WriteList/written_bt_2_blue");
		// These starting images show both lists as usable; InitLayer switches to the disabled art
		// for a list that turns out to be empty.
		Code_Tools.setImage(m_Button_Error,"WriteList/written_bt_3_orange","WriteList/written_bt_3_blue");
		Code_Tools.setImage(m_Button_Fav,"WriteList/written_bt_4_orange","WriteList/written_bt_4_blue");
		Code_Tools.setImage(_Button_Self,"WriteList/written_bt_5_orange","WriteList/written_bt_5_blue");
	}

	void Start()
	{
		// Clears the written mode before any handler sets one.
		GameConfig.nWrittenType = 0;
		instance = this;
		// For English, each button shifts up into the slot of the one above it and Chapter is
		// hidden. The copies run top-down from Self, so every slot is read before it is
		// overwritten.
		if (GameConfig.nLanguage == (int)Language.English)
		{
            _Button_Self.setPositionAndSize(m_Button_Fav.positionAndSize);
            m_Button_Fav.setPositionAndSize(m_Button_Error.positionAndSize);
            m_Button_Error.setPositionAndSize(_Button_Random.positionAndSize);
            _Button_Random.setPositionAndSize(_Button_Sequence.positionAndSize);
            _Button_Sequence.setPositionAndSize(_Button_Chapter.positionAndSize);
			_Button_Chapter.setEnabled(false);
		}
	}
	public void InitLayer(){
		iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.WrittenListScene);

		TopicError topErr = new TopicError();
		topErr.LoadFile(-1);
		
		TopicFav topFav = new TopicFav();
		topFav.LoadFile(-1);
		// The counts decide the two buttons independently; for example, zero errors and three
		// favourites leave Error disabled and Fav active.
		if(topErr.Count() > 0)
		{
			Code_Tools.setImage(m_Button_Error,STRING_ERROR_NORMAL,STRING_ERROR_PUSHED);
			m_Error_Enadbled = true;
		}
		else
		{
			Code_Tools.setImage(m_Button_Error,STRING_ERROR_DISABLED,STRING_ERROR_DISABLED);
			m_Error_Enadbled = false;
		}
		if(topFav.Count() > 0)
		{
			Code_Tools.setImage(m_Button_Fav,STRING_FAV_NORMAL,STRING_FAV_PUSHED);
			m_Fav_Enabled = true;
		}
		else
		{
			Code_Tools.setImage(m_Button_Fav,STRING_FAV_DISABLED,STRING_FAV_DISABLED);
			m_Fav_Enabled = false;
		}
	}
	private void OnChapter(iGUIButton caller){
		ProcessControl.PopSceneButton(caller,(int)EnumScene.WrittenChapter);
	}

	/// <summary>
	/// The handlers below set the written type (WrittenType) the written scene runs in.
	/// </summary>
	private void OnSequence(){
		GameConfig.nWrittenType  = (int)WrittenType.Written_Sequence;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene);
	}
	
	private void OnRandom(){
		GameConfig.nWrittenType = (int)WrittenType.Written_Random;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene);
	}
	/// <summary>
	/// Leaves the scene unchanged while the error list was empty at the last InitLayer.
	/// </summary>
	private void OnError(){
		if (!m_Error_Enadbled)
		{
			return ;
		}
		GameConfig.nWrittenType = (int)WrittenType.Written_Error;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene);
	}
	private void OnFav(){
		if (!m_Fav_Enabled)
		{
			return ;
		}
		GameConfig.nWrittenType = (int)WrittenType.Written_Fav;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene);
	}
	private void OnDetection(){
		GameConfig.nWrittenType = (int)WrittenType.Written_Detection;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene_Exam);
	}
	private void OnReturn(iGUIButton caller){
		ProcessControl.PushSceneButton(caller,(int)EnumScene.WrittenListScene);
	}
	/// <summary>
	/// Each button maps to one handler, and a caller matching none of them does nothing.
	/// </summary>
	public void OnButton(iGUIButton caller){
		if (caller.Equals(	_Button_Return))
		{
			OnReturn(caller);
		}
		else if (caller.Equals(_Button_Chapter))
		{
			OnChapter(caller);
		}
		else if (caller.Equals(_Button_Sequence))
		{
			OnSequence();
		}
		else if ( caller.Equals(_Button_Random))
		{
			OnRandom();
		}
		else if (caller.Equals(m_Button_Error))
		{
			OnError();
		}
		else if (caller.Equals(m_Button_Fav))
		{
			OnFav();
		}
		else if (caller.Equals(_Button_Self))
		{
			OnDetection();
		}
	}
}
