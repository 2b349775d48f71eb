/*
 * Runs a character-creation panel where the user types a name, picks a sex and picks one of eight
 * head portraits, then stores the result as a new player. Portrait buttons are addressed by a row
 * (0 or 1) and a column (0–3), so the resource path suffix row+column and the array slot
 * row*4+column stay in step. OnHead, OnTextFieldName_ValueChange and EnableDisplay all end in
 * updateButtonSure, which runs CheckUp and records in m_SureEnable whether confirm is live. OnSure
 * saves and leaves the scene only when that flag is set.
 */
using UnityEngine;
using iGUI;

public class Code_CreateSelf : MonoBehaviour {
	
	public iGUIContainer _Container;
	public iGUIImage _Image_Window;
	public iGUIImage _Image_Text_Name;
	public iGUIImage _Image_Text_Sex;
	public iGUITextfield _TextField_Name;
	
	public iGUIButton _Button_Boy;
	public iGUIButton _Button_Girl;
	public iGUIButton _Button_Sure;
	public iGUIButton _Button_Return;
	
	public iGUIButton _Button_00;
	public iGUIButton _Button_01;
	public iGUIButton _Button_02;
	public iGUIButton _Button_03;
	public iGUIButton _Button_10;
	public iGUIButton _Button_11;
	public iGUIButton _Button_12;
	public iGUIButton _Button_13;
	
	public iGUILabel	_Lable_Warn;
	public iGUILabel	_Lable_Warn_Head;
	/// <summary>
	/// m_Sex is the chosen sex, 1 after a reset or OnBoy and 0 after OnGirl, and is what gets
	/// stored. m_SexImage is the row of the selected portrait, which is independent of m_Sex and is
	/// -1 until a portrait is picked.
	/// </summary>
	int				m_Sex;
	int				m_SexImage;
	/// <summary>
	/// Column 0–3 of the selected portrait, or -1 when none is selected. CheckUp refuses while it
	/// is -1.
	/// </summary>
	int				m_Index;
	bool			m_SureEnable = false;
	
	/// <summary>
	/// Portrait buttons in row-major order at slot row*4+column, so _Button_12 sits at 1*4+2 = 6.
	/// The array is only filled in Start, so OnHead and EnableDisplay rely on Start having run.
	/// </summary>
	iGUIButton[]		m_Buttons = new iGUIButton[8];
	
	/// <summary>
	/// Set in both Awake and Start, so getInstance returns null until this component has awoken.
	/// </summary>
	static Code_CreateSelf instance;
	
	const string	STRING_HEAD = "PlayerInfo/players/player";
	const string	STRING_FOLDER = "CreateScene/players_state/player";
	const string	STRING_NORMAL_SUFFIX = "_normal";
	const string	STRING_PUSHED_SUFFIX = "_pushed";
	const string	STRING_RIGHT	= "Written/witten_right";
	const string	STRING_SURE_ENABLED = "Common/sure_orange";
	const string	STRING_SURE_PUSHED	= "Common/sure_blue";
	const string	STRING_SURE_DISABLE	= "Common/sure_disable";
	
	public static Code_CreateSelf getInstance{
		get{
			return instance;
		}
	}
	
	// Use this for initialization
	void Awake () {
		instance = this;
		Code_Tools.setImage(_Image_Window,"Common/window_middle");
		Code_Tools.setImage(_Image_Text_Name,"CreateScene/text_name");
		Code_Tools.setImage(_Image_Text_Sex,"CreateScene/text_sex");
		// Normal and pushed states get the same normal image, so a portrait only looks selected
		// after OnHead swaps in the pushed image.
		Code_Tools.setImage(_Button_00,STRING_FOLDER + "00" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "00" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_01,STRING_FOLDER + "01" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "01" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_02,STRING_FOLDER + "02" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "02" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_03,STRING_FOLDER + "03" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "03" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_10,STRING_FOLDER + "10" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "10" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_11,STRING_FOLDER + "11" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "11" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_12,STRING_FOLDER + "12" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "12" + STRING_NORMAL_SUFFIX);
		Code_Tools.setImage(_Button_13,STRING_FOLDER + "13" + STRING_NORMAL_SUFFIX,STRING_FOLDER + "13" + STRING_NORMAL_SUFFIX);
		
		Code_Tools.setImage(_Button_Girl,"CreateScene/create_sex_girl_normal","CreateScene/create_sex_girl_pushed");
		Code_Tools.setImage(_Button_Boy,"CreateScene/create_sex_boy_normal","CreateScene/create_sex_boy_pushed");
		// Confirm starts with the disabled image on both states until updateButtonSure finds the
		// form complete.
		Code_Tools.setImage(_Button_Sure,"Common/sure_disable","Common/sure_disable");
		Code_Tools.setImage(_Button_Return,"Common/return_orange","Common/return_blue");
	}
	
	// Use this for initialization
	void Start () {
		instance = this;
		m_SexImage = -1;
		m_Sex = 1;
		m_Index = -1;
		
		m_Buttons[0] = _Button_00;
		m_Buttons[1] = _Button_01;
		m_Buttons[2] = _Button_02;
		m_Buttons[3] = _Button_03;
		m_Buttons[4] = _Button_10;
		m_Buttons[5] = _Button_11;
		m_Buttons[6] = _Button_12;
		m_Buttons[7] = _Button_13;
		
		// The warning label stays visible only when the language setting is Chinese.
		if(GameConfig.nLanguage!=(int)Language.Chinese)
		{
			_Lable_Warn.setEnabled(false);
		}
		
		_Lable_Warn_Head.label.text = LanguageText.cur_text_choose_head;
	}
	
	public void EnableDisplay(){
		m_Sex			= 1;
		m_SexImage		= -1;
		m_Index			= -1;
		m_SureEnable	= false;
		
		// The tick image on the boy button and none on the girl button match the m_Sex = 1 set
		// above.
		Code_Tools.setImage(_Button_Boy,STRING_RIGHT);
		Code_Tools.setImage(_Button_Girl,null);
		_TextField_Name.setValue("");
		Code_Tools.setImage(_Button_Sure,STRING_SURE_DISABLE,STRING_SURE_DISABLE);
		
		for(int i=0;i<8;i++)
		{
			// Splits the slot back into row and column: i = 5 gives "1" and "1", so the path ends
			// in "11" plus the normal suffix.
			string sex	= System.Convert.ToString(i/4);
			string col	= System.Convert.ToString(i%4);
			Code_Tools.setImage(m_Buttons[i],STRING_FOLDER + sex + col + STRING_NORMAL_SUFFIX,STRING_FOLDER + sex + col + STRING_NORMAL_SUFFIX);
		}
		
		// Any iGUIEnableDisableAction component on the confirm button has its onClickUp action
		// detached on reset.
		iGUIEnableDisableAction action	= _Button_Sure.GetComponent<iGUIEnableDisableAction>();
		if(action != null)
			_Button_Sure.removeAction(action,"onClickUp");
	}
	
	public void OnBoy(){
		m_Sex	= 1;
		Code_Tools.setImage(_Button_Boy,STRING_RIGHT);
		Code_Tools.setImage(_Button_Girl,null);
	}
	
	public void OnGirl(){
		m_Sex	= 0;
		Code_Tools.setImage(_Button_Boy,null);
		Code_Tools.setImage(_Button_Girl,STRING_RIGHT);
	}
	
	public void OnHead(int sex,int index){
		// Clicking the portrait that is already selected changes nothing and skips the confirm
		// re-check.
		if(m_Index == index && sex == m_SexImage)
			return;
			
		// Restores the previous portrait's normal image using the old row and column before both
		// are overwritten. Going from (0,2) to (1,3) resets slot 2 and then pushes slot 7.
		if(m_Index != -1){
			Code_Tools.setImage(m_Buttons[m_SexImage*4 + m_Index],STRING_FOLDER + System.Convert.ToString(m_SexImage) + System.Convert.ToString(m_Index) + STRING_NORMAL_SUFFIX,
					STRING_FOLDER + System.Convert.ToString(m_SexImage) + System.Convert.ToString(m_Index) + STRING_NORMAL_SUFFIX);
		
		
		}
		
		m_Index	= index;
		Code_Tools.setImage(m_Buttons[sex*4 + m_Index],STRING_FOLDER + System.Convert.ToString(sex) + System.Convert.ToString(m_Index)
				+ STRING_PUSHED_SUFFIX,			
				STRING_FOLDER + System.Convert.ToString(sex) + System.Convert.ToString(m_Index) + STRING_PUSHED_SUFFIX);
		
		// Updated only after the old button was reset, because that reset needs the previous row.
		m_SexImage	= sex;
		
		updateButtonSure();
	}
	
	public void OnTextFieldName_ValueChange(){
		updateButtonSure();
	}
	
	public void updateButtonSure(){
		if(CheckUp()){
			Code_Tools.setImage(_Button_Sure,STRING_SURE_ENABLED,STRING_SURE_PUSHED);
			m_SureEnable	= true;
		}else{
			Code_Tools.setImage(_Button_Sure,STRING_SURE_DISABLE,STRING_SURE_DISABLE);
			m_SureEnable	= false;
		}
	}
	
	public void addPlayer(){
		PlayerData data	= new PlayerData();
		data.nName		= _TextField_Name.value;
		data.nSex		= m_Sex;
		// The image path joins the portrait row and column, so row 1 column 3 gives STRING_HEAD +
		// "13". It uses the portrait row, not m_Sex.
		data.nImage		= STRING_HEAD + System.Convert.ToString(m_SexImage) + System.Convert.ToString(m_Index);
		PlayerSave.getInstance().addPlayer(data);
	}
	
	/// <summary>
	/// Passes only with a sex, a chosen portrait, and a non-null name at least two characters long.
	/// An empty or one-character name fails.
	/// </summary>
	bool CheckUp(){
		if(m_Sex == -1)
			return false;
		
		if(m_Index == -1)
			return false;
		
		if(_TextField_Name.value == null)
			return false;
		
		if(_TextField_Name.value.Length < 2)
			return false;
		
		return true;
	}
	
	public bool sureEnable(){
		return m_SureEnable;
	}
	
	public void OnSure(iGUIButton caller){
		// The disabled image alone does not block clicks, so this flag check is what stops saving
		// an incomplete player.
		if(m_SureEnable == false)
			return;
		
		addPlayer();
		// Runs only after the player has been added, handing ProcessControl the creation scene and
		// the player-info scene.
		ProcessControl.PopSceneButton_RemoveCur(caller,(int)EnumScene.CreateSelfScene,(int)EnumScene.PlayerInfo);
			
	}
	
	public void OnReturn(iGUIButton caller){
		ProcessControl.PushSceneButton(caller,(int)EnumScene.CreateSelfScene,null);
	}
	
	/// <summary>
	/// Routes clicks by comparing the caller with the confirm and return buttons. Any other caller
	/// is ignored.
	/// </summary>
	public void OnButton(iGUIButton caller){
		if(caller.Equals(_Button_Sure)){
			OnSure(caller);
		}else if(caller.Equals(_Button_Return)){
			OnReturn(caller);
		}
	}
}
