/*
 * Runs the mode-selection menu: lesson, practice, exam and return buttons, plus an optional panel
 * with the current player's name and portrait. InitLayer reads the saved player to pick one of
 * four layouts. With no valid player the panel is hidden and the menu is centred. Otherwise the
 * panel is shown and the player's nICard value decides whether OnRoad may load the level scene and
 * whether the exam button shows recover images. Clicks arrive through OnButton and lead to
 * ProcessControl scene changes or direct Code_Tools.LoadLevel calls.
 */
using UnityEngine;
using iGUI;

public class Code_ModeScene : MonoBehaviour {

	public iGUIContainer	m_Container;
	
	public iGUIContainer	m_Container_Main;
	public iGUIButton		m_Button_Exam;
	public iGUIButton		m_Button_ReCard;
	public	iGUIButton		m_Button_Lession;
	public iGUIButton		m_Button_Return;
	public iGUIButton		m_Button_Pratice;
	public iGUIImage		_Image_Window;
	
	public iGUIContainer	m_PlayerInfo_Container;
	public iGUIButton		m_PlayerInfo_Button_Head;
	public iGUILabel		m_PlayerInfo_Lable_Name;
	public iGUIImage		_Image_PlayerInfo_Back;
	public iGUIImage		_Image_PlayerInfo_Front;
	
	static Code_ModeScene instance;
	
	/// <summary>
	/// Set only through initRoad. Only the nICard == 1 layout turns it on, and OnRoad does nothing
	/// while it is false.
	/// </summary>
	bool				m_bRoad = false;
	/// <summary>
	/// Button widths for the one-panel layout. The two-panel layout divides them by the container's
	/// shrink factor.
	/// </summary>
	float				m_fButtonWidth = 0.43f;
	float				m_fReturnWidth = 0.2f;
	
	public static Code_ModeScene getInstance(){
		return instance;
	}
	
	void Awake(){
		instance	= this;
		Code_Tools.setImage(_Image_Window,"Common/window_narrow_middle");
		Code_Tools.setImage(m_Button_Return,"Common/return_orange","Common/return_blue");
		Code_Tools.setImage(m_Button_Lession,"ModeScene/lession",true);
		Code_Tools.setImage(m_Button_Pratice,"ModeScene/pratice_orange","ModeScene/pratice_blue");
		Code_Tools.setImage(m_Button_Exam,"ModeScene/exam_orange","ModeScene/exam_blue");
		Code_Tools.setImage(_Image_PlayerInfo_Back,"Common/player_image_back");
		Code_Tools.setImage(_Image_PlayerInfo_Front,"Common/player_image_front");
	}
	
	// Use this for initialization
	void Start () {
		instance	= this;
	}
	
	public void InitLayer(){
		iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.ModeScene_Prat);
		
		// Clears the container's passive flag on every InitLayer call, before any layout is
		// chosen.
		m_Container.passive	= false;
		// Checks run in order. No players, a null name, or a name shorter than two characters all
		// give the no-player layout, so a name "A" counts as no player.
		if(PlayerSave.getInstance().playerCount <= 0){
			initWith_NoPlayer();
			return;
		}
		
		PlayerData data	= PlayerSave.getInstance().getPlayerData();
		if(data.nName == null){
			initWith_NoPlayer();
			return;
		}
		
		if(data.nName.Length < 2){
			initWith_NoPlayer();
			return;
		}
		
		// nICard 0 gives the no-card layout and 1 the card layout. Any other value, such as 2 or
		// -1, falls through to initWith_ReCard.
		if(data.nICard == 0){
			initWith_NoCard();
			return;
		}else if(data.nICard == 1){
			initWith_Card();
			return;
		}
			
		initWith_ReCard();
	}
	
	void initContainers(int count){
		// With two panels the container width becomes 0.7*0.857 ≈ 0.6, and child widths are
		// divided by 0.857. That keeps the product the same, for example 0.7*0.857*(0.43/0.857) =
		// 0.7*0.43.
		float width	= 0.8571429f;
		// Any count other than 1 takes the two-panel branch.
		if(count == 1)
		{
			m_Container_Main.setX(0.5f);
			m_Container_Main.setWidth(0.7f);
			m_Button_Lession.setWidth(m_fButtonWidth);
			m_Button_Pratice.setWidth(m_fButtonWidth);
			m_Button_Exam.setWidth(m_fButtonWidth);
			m_Button_Return.setWidth(m_fReturnWidth);
			m_PlayerInfo_Container.setEnabled(false);
		}else{
			m_Container_Main.setX(0.1f);
			m_Container_Main.setWidth(0.7f * width);
			m_Button_Lession.setWidth(m_fButtonWidth / width);
			m_Button_Pratice.setWidth(m_fButtonWidth / width);
			m_Button_Exam.setWidth(m_fButtonWidth / width);
			m_Button_Return.setWidth(m_fReturnWidth / width);
			m_PlayerInfo_Container.setEnabled(true);			
		}
	}
	
	void initRoad(bool bRoad){
		m_bRoad	= bRoad;
	}
	
	void initReCover(bool reCover){
		
		if(reCover)
		{
			// The label image is set directly, and the button's state images are set through
			// Code_Tools.setImage.
			m_Button_Exam.label.image	= (Texture)Resources.Load("ModeScene/recover_image",typeof(Texture2D));
			Code_Tools.setImage(m_Button_Exam,"ModeScene/recover_orange","ModeScene/recover_blue");
		}else{
			m_Button_Exam.label.image	= (Texture)Resources.Load("ModeScene/exam_image",typeof(Texture2D));
			Code_Tools.setImage(m_Button_Exam,"ModeScene/exam_orange","ModeScene/exam_blue");
		}
			
	}
	
	void initPlayer(){
		PlayerData data						= PlayerSave.getInstance().getPlayerData();
		m_PlayerInfo_Lable_Name.label.text	= data.nName;
		// nImage is the resource path built by Code_CreateSelf.addPlayer and is used for both
		// button states.
		Code_Tools.setImage(m_PlayerInfo_Button_Head,data.nImage,data.nImage);
	}
	
	void initWith_NoPlayer(){
		print("initWith_NoPlayer");
		initContainers(1);
		initRoad(false);
		initReCover(false);
	}
	
	void initWith_NoCard(){
		print("initWith_NoCard");
		initContainers(2);
		initRoad(false);
		initReCover(false);
		initPlayer();
	}
	
	void initWith_Card(){
		print("initWith_Card");
		initContainers(2);
		initRoad(true);
		initReCover(false);
		initPlayer();
	}
	
	void initWith_ReCard(){
		print("initWith_ReCard");
		initContainers(2);
		initRoad(false);
		initReCover(true);
		initPlayer();
	}
	
	/// <summary>
	/// Loads the level scene only when the current layout enabled the road.
	/// </summary>
	public void OnRoad(){
		if(m_bRoad == false)
			return;
			
		Code_Tools.LoadLevel(SceneName.nLevelScene);
	}
	
	void OnReturn(iGUIButton caller){
		ProcessControl.PushSceneButton(caller,(int)EnumScene.ModeScene_Prat,null);
	}
	
	void OnControlTeach(){
		GameConfig.nGameMode	= (int)GameMode.Sduty;
		Code_Tools.LoadLevel(SceneName.nStudy);
	}
	
	void OnPratice(iGUIButton caller){
		// Practice and exam share GameConfig.nIsExam. Practice clears it before opening the
		// practice subject list.
		GameConfig.nIsExam	= false;
		ProcessControl.PopSceneButton(caller,(int)EnumScene.SubjectList_Prat,null);
	}
	
	void OnExam(iGUIButton caller){
		GameConfig.nIsExam	= true;
		// With no players, exam opens Code_PopUp_0 instead of the exam subject list. nIsExam has
		// already been set true either way.
		if(PlayerSave.getInstance().playerCount <= 0)
		{
			Code_PopUp_0.getInstance().EnableLayer();
			return;
		}
		ProcessControl.PopSceneButton(caller,(int)EnumScene.SubjectList_Exam,null);
	}
	
	public void OnButton(iGUIButton caller){
		if(caller.Equals(m_Button_Return)){
			OnReturn(caller);
		}else if(caller.Equals(m_Button_Lession)){
			OnControlTeach();
		}else if(caller.Equals(m_Button_Pratice)){
			OnPratice(caller);
		}else if(caller.Equals(m_Button_Exam)){
			OnExam(caller);
		}else if(caller.Equals(m_PlayerInfo_Button_Head)){
			ProcessControl.PopSceneButton(caller,(int)EnumScene.PlayerInfo,null);
		}
	}
}
