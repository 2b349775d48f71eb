/// <summary>
/// Base of the text sets: the shared text fields, the groups a set fills in, and the set in use.
/// Langauge_English is the only set, so it serves every GameConfig.nLanguage.
/// </summary>
public class LangaugeClass
{
	/// <summary>
	/// Every field starts null here; only the init methods of a derived set give them values, and
	/// the base init methods below are empty.
	/// </summary>
	public string	m_Langauge;
	public string	STRING_WARN_CHOOSE_CONTROL;
	public string[]	STRING_STUDY_AUTO;
	public string[]	STRING_STUDY_MAUNAL;
	public string[]	STRING_STUDY_INCAR;

	public string[]	m_QuarterTurnText;
	public string[]	m_MetersText;
	public string[]	m_CakeRoadText;
	public string[]	m_LimitWideText;
	public string[]	m_RampStartText;
	public string[]	m_SideText;
	public string[]	m_RoughRoadText;
	public string[]	m_BridgeText;
	public string[]	m_ReverseText;
	public string[]	m_S_TypeText;

	/// <summary>
	/// Fourteen road level texts, as many as the road scenes in SceneName.nRoadLevelName.
	/// </summary>
	public string[]	m_RoadLevel1_Text;
	public string[]	m_RoadLevel2_Text;
	public string[]	m_RoadLevel3_Text;
	public string[]	m_RoadLevel4_Text;
	public string[]	m_RoadLevel5_Text;
	public string[]	m_RoadLevel6_Text;
	public string[]	m_RoadLevel7_Text;
	public string[]	m_RoadLevel8_Text;
	public string[]	m_RoadLevel9_Text;
	public string[]	m_RoadLevel10_Text;
	public string[]	m_RoadLevel11_Text;
	public string[]	m_RoadLevel12_Text;
	public string[]	m_RoadLevel13_Text;
	public string[]	m_RoadLevel14_Text;

	public string[]	m_Tip_QuarterTurnText;
	public string[]	m_Tip_MetersText;
	public string[]	m_Tip_CakeRoadText;
	public string[]	m_Tip_LimitWideText;
	public string[]	m_Tip_RampStartText;
	public string[]	m_Tip_SideText;
	public string[]	m_Tip_RoughRoadText;
	public string[]	m_Tip_BridgeText;
	public string[]	m_Tip_ReverseText;
	public string[]	m_Tip_STypeText;
	/// <summary>
	/// MainControl.DemoFinish reads entry 1 of this array, so a set needs at least two road tips.
	/// </summary>
	public string[]	m_Tip_RoadText;

	/// <summary>
	/// Common fail messages and those of single exercises; MainControl.OnCrash sends codes of 100
	/// and up to the common lookup with 100 taken off, so code 103 asks for common message 3.
	/// </summary>
	public string[]	m_fail_message_common;
	public string[]	m_fail_message_level6;
	public string[]	m_fail_message_level8;
	public string[]	m_fail_message_rampstart;
	public string[]	m_fail_message_limmitwide;
	public string[]	m_fail_message_cakeroad;
	public string[]	m_fail_message_meters;
	public string[]	m_fail_message_reverse;
	public string[]	m_warn_message;

	public string	m_text_boy;
	public string	m_text_girl;
	public string	m_text_choose_head;
	public string	m_written_error;
	public string	m_written_correct;
	public string	m_written_percent;
	public string	m_written_answer_right;
	public string	m_written_answer_error;
	public string	m_written_answer_single;
	public string	m_written_answer_multi;

	/// <summary>
	/// Made once and kept for the life of the program; nothing in this class resets it.
	/// </summary>
	private static LangaugeClass instance;

	public static LangaugeClass getInstance()
	{
		// The first call builds the English set whatever GameConfig.nLanguage holds, and every
		// later call returns that same object.
		if(instance == null)
		{
			instance = new Langauge_English();
		}
		return instance;
	}

	/// <summary>
	/// Empty here, so a set that does not override one of these leaves that group of fields null.
	/// </summary>
	protected virtual void initStudyText(){}
	protected virtual void initSiteText(){}
	protected virtual void initRoad(){}
	protected virtual void initTips(){}
	protected virtual void initFailMessage(){}
	protected virtual void initWarnMessage(){}
	protected virtual void initWrittenText(){}
	protected virtual void initOther(){}
}
