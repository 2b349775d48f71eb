/*
 * Shows the exam-mode subject list, where three stages (written, site, road) unlock in order
 * according to the saved player data. InitLayer reads PlayerSave's data once and picks one of four
 * cases by the first stage not yet passed. It sets score labels, pass marks, life icons and button
 * art, and records in two flags whether the site and road buttons may act. OnSite and OnRoad check
 * those flags first, so InitLayer must run before they do anything. OnWritten has no such check
 * and always launches the written exam scene.
 */
using UnityEngine;
using iGUI;

public class Code_Sublist_Exam : MonoBehaviour {
    public iGUILabel m_Layer_Label0;
	public iGUILabel m_Layer_Lable1;
	public iGUILabel m_Layer_Lable2;
	public iGUIImage m_Layer_Pass0;
	public iGUIImage m_Layer_Pass1;
	public iGUIImage m_Layer_Pass2;
	public iGUIImage m_Layer_Life00;
	public iGUIImage m_Layer_Life01;
	public iGUIImage m_Layer_Life10;
	public iGUIImage m_Layer_Life11;
	public iGUIImage m_Layer_Life20;
	public iGUIImage m_Layer_Life21;
	
	public iGUIButton m_Layer_Button_Written;
	public iGUIButton m_Layer_Button_Sites;
	public iGUIButton m_Layer_Button_Roads;

	public iGUIButton m_PlayerInfo_Button_Head;
	public iGUIButton m_PlayerInfo_Button_iCard;
	public iGUILabel m_PlayerInfo_Lable_Name;
	
	/// <summary>
	/// True once the written stage is passed; set only in InitLayer and checked by OnSite.
	/// </summary>
	private bool m_bButton_Sites;
	/// <summary>
	/// True once the site stage is passed as well; set only in InitLayer and checked by OnRoad.
	/// </summary>
	private bool m_bButton_Roads;

	private static Code_Sublist_Exam instance;
    public static Code_Sublist_Exam getInstance()
    {
	    return instance;
    } 

	void Awake(){
		instance = this;
	}
	void Start(){
		instance = this;
	}
	/// <summary>
	/// Draws one stage's two life icons from num: 0 lights both, 1 lights only the first, and any
	/// other value, including negatives, greys out both. For example, num = 1 leaves life0 lit and
	/// life1 disabled.
	/// </summary>
	void setLife(int num,iGUIImage life0,iGUIImage life1){
		if (num == 0)
		{
			Code_Tools.setImage(life0,"SubjectList/life");
			Code_Tools.setImage(life1,"SubjectList/life");
		}
		else if (num == 1)
		{
			Code_Tools.setImage(life0,"SubjectList/life");
			Code_Tools.setImage(life1,"SubjectList/life_disable");
		}
		else
		{
			Code_Tools.setImage(life0,"SubjectList/life_disable");
			Code_Tools.setImage(life1,"SubjectList/life_disable");
		}
	}
	/// <summary>
	/// The order of the checks (written, then site, then road) decides which stage is current, and
	/// each branch sets the widgets that belong to that case.
	/// </summary>
	public void InitLayer(){
		iGUICode_MainScene.getInstance().SetCurScene((int)EnumScene.SubjectList_Exam);
		PlayerData data = PlayerSave.getInstance().getPlayerData();
		m_PlayerInfo_Lable_Name.label.text = data.nName;
		Code_Tools.setImage(m_PlayerInfo_Button_Head,data.nImage,data.nImage);
		// The iCard button is enabled only for a nonzero nICard value.
		if (data.nICard != 0)
		{
			m_PlayerInfo_Button_iCard.setEnabled(true);
		}
		else
		{
			m_PlayerInfo_Button_iCard.setEnabled(false);
		}

		// Written stage not passed, so site and road stay locked with their widgets hidden, and
		// only the written score out of 100 and its lives are shown.
		if (!data.nInfoWritten.nPass)
		{
			m_bButton_Sites = false;
			m_bButton_Roads = false;

			Code_Tools.setImage(m_Layer_Button_Sites,"SubjectList/subject_1_disable","SubjectList/subject_1_disable");
			Code_Tools.setImage(m_Layer_Button_Roads,"SubjectList/subject_2_disable","SubjectList/subject_2_disable");

			m_Layer_Pass0.setEnabled(false);
			m_Layer_Pass1.setEnabled(false);
			m_Layer_Pass2.setEnabled(false);

			m_Layer_Lable1.setEnabled(false);
			m_Layer_Lable2.setEnabled(false);

			m_Layer_Life10.setEnabled(false);
			m_Layer_Life11.setEnabled(false);
			m_Layer_Life20.setEnabled(false);
			m_Layer_Life21.setEnabled(false);
			// Appending to string.Empty turns the int score into text, so a score of 85 gives
			// "85/100".
			string text = string.Empty + data.nInfoWritten.nScore + "/100";
			m_Layer_Label0.label.text = text;
			setLife(data.nInfoWritten.nLife,m_Layer_Life00,m_Layer_Life01);
		}
		else if (!data.nInfoSite.nPass)
		{
			// Written passed but site not, so the site button unlocks with its score out of 10 and
			// its lives, while road stays locked.
			m_bButton_Sites = true;
			m_bButton_Roads = false;

			m_Layer_Life00.setEnabled(false);
			m_Layer_Life01.setEnabled(false);
			string text = string.Empty + data.nInfoWritten.nScore + "/100";
			m_Layer_Label0.label.text = text;
			m_Layer_Pass0.setEnabled(true);
			m_Layer_Pass1.setEnabled(false);

			text = string.Empty + data.nInfoSite.nScore + "/10";
			m_Layer_Lable1.label.text = text;
			Code_Tools.setImage(m_Layer_Button_Sites,"SubjectList/subject_1_orange","SubjectList/subject_1_blue");
			setLife(data.nInfoSite.nLife,m_Layer_Life10,m_Layer_Life11);

			m_Layer_Pass2.setEnabled(false);

			m_Layer_Life20.setEnabled(false);
			m_Layer_Life21.setEnabled(false);
			m_Layer_Lable2.setEnabled(false);
			Code_Tools.setImage(m_Layer_Button_Roads,"SubjectList/subject_2_disable","SubjectList/subject_2_disable");
		}
		else if (!data.nInfoRoad.nPass)
		{
			// Written and site passed but road not, so both buttons unlock, the site lives are
			// hidden and the road lives are shown; the road score label stays hidden.
			m_bButton_Sites = true;
			m_bButton_Roads = true;
			m_Layer_Life00.setEnabled(false);
			m_Layer_Life01.setEnabled(false);
			string text = string.Empty + data.nInfoWritten.nScore + "/100";
			m_Layer_Label0.label.text = text;
			m_Layer_Pass0.setEnabled(true);
			m_Layer_Pass1.setEnabled(true);


			text = string.Empty + data.nInfoSite.nScore + "/10";
			m_Layer_Lable1.label.text = text;
			Code_Tools.setImage(m_Layer_Button_Sites,"SubjectList/subject_1_orange","SubjectList/subject_1_blue");

			m_Layer_Life10.setEnabled(false);
			m_Layer_Life11.setEnabled(false);


			m_Layer_Pass2.setEnabled(false);
			
			m_Layer_Lable2.setEnabled(false);
			Code_Tools.setImage(m_Layer_Button_Roads,"SubjectList/subject_2_orange","SubjectList/subject_2_blue");
			setLife(data.nInfoRoad.nLife,m_Layer_Life20,m_Layer_Life21);
		}
		else 
		{
			// All three stages passed, so all three pass marks show and every life icon is hidden.
			m_bButton_Sites = true;
			m_bButton_Roads = true;
			m_Layer_Life00.setEnabled(false);
			m_Layer_Life01.setEnabled(false);
			string text = string.Empty + data.nInfoWritten.nScore + "/100";
			m_Layer_Label0.label.text = text;
			m_Layer_Pass0.setEnabled(true);
			m_Layer_Pass1.setEnabled(true);
			
			
			text = string.Empty + data.nInfoSite.nScore + "/10";
			m_Layer_Lable1.label.text = text;
			Code_Tools.setImage(m_Layer_Button_Sites,"SubjectList/subject_1_orange","SubjectList/subject_1_blue");
			
			m_Layer_Life10.setEnabled(false);
			m_Layer_Life11.setEnabled(false);
			
			
			m_Layer_Pass2.setEnabled(true);
			
			m_Layer_Lable2.setEnabled(false);
			
			m_Layer_Life20.setEnabled(false);
			m_Layer_Life21.setEnabled(false);
		}






	}


	/// <summary>
	/// Returns at once while the site stage is locked.
	/// </summary>
	public void OnSite(){
		if (!m_bButton_Sites)
		{
			return ;
		}
		PlayerData data = PlayerSave.getInstance().getPlayerData();
	}
	/// <summary>
	/// Returns at once while the road stage is locked.
	/// </summary>
	public void OnRoad(){
		if (!m_bButton_Roads)
		{
			return ;
		}
	}
	/// <summary>
	/// Written_Exam opens the exam scene in exam mode. Written_Detection in Code_WittenList opens the
	/// same scene as a self-test.
	/// </summary>
	public void OnWritten(){
		GameConfig.nWrittenType = (int)WrittenType.Written_Exam;
		Code_Tools.LoadLevel(SceneName.nWrittrnScene_Exam);
	}



}
