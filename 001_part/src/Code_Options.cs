/*
 * Runs an options panel with toggles for sound effects, music and control mode, backed by the
 * flags in Code_GameSave's m_GameData. EnableDisplay redraws each button from the saved flags when
 * the panel opens. Each toggle handler flips one flag, redraws its button and calls SaveFile. The
 * sound and music handlers also hand the change to Code_GameSave, for the main scene's root1 or
 * _Image_Default. Until EnableDisplay runs, Awake's "on" and manual images are shown.
 */
using UnityEngine;
using iGUI;

public class Code_Options : MonoBehaviour {
	
	public iGUIContainer 	_Container_Optiones;
	
	public iGUIButton		_Button_Music;		//音乐
	public iGUIButton		_Button_Sound;		//音效
	public iGUIButton		_Button_Control;	//操作
	public iGUIImage		_Image_Window;
	public iGUIImage		_Image_Text;
	public iGUIButton		_Button_Return;
	
	static Code_Options instance;
	
	/// <summary>
	/// The same on and off paths serve both the sound and music buttons, with identical normal and
	/// pushed images.
	/// </summary>
	static string			STRING_MUSIC_ON				= "Options/choise_on";
	static string			STRING_SOUND_OFF			= "Options/choise_off";
	static string			STRING_SOUND_ON				= "Options/choise_on";
	
	/// <summary>
	/// Each control mode has its own normal and pushed image pair, unlike the on/off toggles.
	/// </summary>
	static string			STRING_CONTROL_MANUAL_NORMAL	= "TeachButton/teach_button_04";
	static string			STRING_CONTROL_MANUAL_PUSHED	= "TeachButton/teach_button_14";
	static string			STRING_CONTROL_AUTO_NORMAL		= "TeachButton/teach_button_03";
	static string			STRING_CONTROL_AUTO_PUSHED		= "TeachButton/teach_button_13";
	
	public static Code_Options getInstance{
		get{
			return instance;	
		}
	}
	
	void Awake () {
		Code_Tools.setImage(_Image_Window,"Common/window_clean");
		Code_Tools.setImage(_Image_Text,"Options/options_text");
		Code_Tools.setImage(_Button_Return,"Common/return_orange","Common/return_blue");
		Code_Tools.setImage(_Button_Sound,STRING_SOUND_ON,STRING_SOUND_ON);
		Code_Tools.setImage(_Button_Music,STRING_SOUND_ON,STRING_SOUND_ON);
		Code_Tools.setImage(_Button_Control,STRING_CONTROL_MANUAL_NORMAL,STRING_CONTROL_MANUAL_PUSHED);
		instance	= this;
	}
	
	// Use this for initialization
	void Start () {
		instance	= this;
	}
	
	public void EnableDisplay()
	{
		// Records OptionScene as the current scene with the main scene controller before the
		// buttons are redrawn.
		iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.OptionScene);
		Code_GameSave gameSave = Code_GameSave.getInstance();
		if(gameSave.m_GameData.nSound){
			Code_Tools.setImage(_Button_Sound,STRING_SOUND_ON,STRING_SOUND_ON);
		}else{
			Code_Tools.setImage(_Button_Sound,STRING_SOUND_OFF,STRING_SOUND_OFF);
		}
		
		if(gameSave.m_GameData.nMusic){
			Code_Tools.setImage(_Button_Music,STRING_SOUND_ON,STRING_SOUND_ON);
		}else{
			Code_Tools.setImage(_Button_Music,STRING_SOUND_OFF,STRING_SOUND_OFF);
		}
		
		if(gameSave.m_GameData.nManual){
			Code_Tools.setImage(_Button_Control,STRING_CONTROL_MANUAL_NORMAL,STRING_CONTROL_MANUAL_PUSHED);
		}else{
			Code_Tools.setImage(_Button_Control,STRING_CONTROL_AUTO_NORMAL,STRING_CONTROL_AUTO_PUSHED);
		}
	}
	
	public void DisabledDisplay(){
		
	}
	
	public void OnButton(iGUIButton caller){
		if(caller.Equals(_Button_Return)){
			OnReturn(caller);
		}else if(caller.Equals(_Button_Control)){
			OnControl();
		}else if(caller.Equals(_Button_Music)){
			OnMusic();
		}else if(caller.Equals(_Button_Sound)){
			OnSound();
		}
	}
	
	void OnReturn(iGUIButton caller){
		ProcessControl.PushSceneButton(caller,(int)EnumScene.OptionScene,null);
	}
	
	void OnSound(){
		Code_GameSave gameSave 	= Code_GameSave.getInstance();
		gameSave.m_GameData.nSound 	= !gameSave.m_GameData.nSound;
		if(gameSave.m_GameData.nSound){
			Code_Tools.setImage(_Button_Sound,STRING_SOUND_ON,STRING_SOUND_ON);
		}else{
			Code_Tools.setImage(_Button_Sound,STRING_SOUND_OFF,STRING_SOUND_OFF);
		}
		
		// Saves after the flip so the file holds the new value, then passes the main scene's root1
		// to setButtonSound.
		gameSave.SaveFile();
		Code_GameSave.getInstance().setButtonSound(iGUICode_MainScene.getInstance().root1);
	}
	
	void OnMusic(){
		Code_GameSave gameSave 	= Code_GameSave.getInstance();
		gameSave.m_GameData.nMusic 	= !gameSave.m_GameData.nMusic;
		if(gameSave.m_GameData.nMusic){
			Code_Tools.setImage(_Button_Music,STRING_SOUND_ON,STRING_SOUND_ON);
		}else{
			Code_Tools.setImage(_Button_Music,STRING_SOUND_OFF,STRING_SOUND_OFF);
		}
		
		gameSave.SaveFile();
		// Saves the new music flag, then passes the main scene's _Image_Default to setImageMusic.
		Code_GameSave.getInstance().setImageMusic(iGUICode_MainScene.getInstance()._Image_Default);
	}
	
	void OnControl(){
		Code_GameSave gameSave 	= Code_GameSave.getInstance();
		gameSave.m_GameData.nManual 	= !gameSave.m_GameData.nManual;
		if(gameSave.m_GameData.nManual){
			Code_Tools.setImage(_Button_Control,STRING_CONTROL_MANUAL_NORMAL,STRING_CONTROL_MANUAL_PUSHED);
		}else{
			Code_Tools.setImage(_Button_Control,STRING_CONTROL_AUTO_NORMAL,STRING_CONTROL_AUTO_PUSHED);
		}
		// The control mode is only saved. Nothing else is notified here.
		gameSave.SaveFile();
	}
}
