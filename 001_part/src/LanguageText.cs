/*
 * Static lookups that pick the text for the current screen from the LangaugeClass singleton,
 * chosen by the mode and indices in GameConfig. GameConfig.nIsRoad selects between road levels,
 * keyed by nRoadIndex cast to RoadingType, and parking items, keyed by nParkingIndex cast to
 * ParkingType. The results are string arrays for explanations, study modes and tips, and single
 * strings for fail, warning, written-test and profile labels. Nothing is cached, so each read
 * reflects the current GameConfig and LangaugeClass state.
 */
using UnityEngine;

public class LanguageText : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	// 当前字符串显示
	public static string[] curExplainString
	{
		get
		{
			// The road text fields are not numbered in enum order. For example, Cross_Left maps to
			// m_RoadLevel8_Text and Road_90 to m_RoadLevel9_Text, so check this table when adding
			// a level.
			if (GameConfig.nIsRoad)
			{
				switch ((RoadingType) GameConfig.nRoadIndex)
				{
				case RoadingType.T_TurnLeft:
					return LangaugeClass.getInstance ().m_RoadLevel1_Text;
	
				case RoadingType.T_TurnRight:
					return LangaugeClass.getInstance ().m_RoadLevel2_Text;

				case RoadingType.Cross_Straight:
					return LangaugeClass.getInstance ().m_RoadLevel10_Text;

				case RoadingType.Cross_Left:
					return LangaugeClass.getInstance ().m_RoadLevel8_Text;

				case RoadingType.Road_90:
					return LangaugeClass.getInstance ().m_RoadLevel9_Text;

				case RoadingType.Road_0:
					return LangaugeClass.getInstance ().m_RoadLevel12_Text;

				case RoadingType.Parking_45:
					return LangaugeClass.getInstance ().m_RoadLevel7_Text;

				case RoadingType.Parking_0:
					return LangaugeClass.getInstance ().m_RoadLevel11_Text;

				case RoadingType.Parking_90:
					return LangaugeClass.getInstance ().m_RoadLevel13_Text;

				case RoadingType.Overtake:
					return LangaugeClass.getInstance ().m_RoadLevel6_Text;

				case RoadingType.Turn_Wide:
					return LangaugeClass.getInstance ().m_RoadLevel5_Text;

				case RoadingType.Turn_Narrow:
					return LangaugeClass.getInstance ().m_RoadLevel14_Text;

				case RoadingType.Turn_By_Left:
					return LangaugeClass.getInstance ().m_RoadLevel3_Text;

				case RoadingType.Turn_By_Right:
					return LangaugeClass.getInstance ().m_RoadLevel4_Text;
				// An unlisted road index gives null, unlike the parking branch below, so callers
				// must handle a null array in road mode.
				default:
					return null;
				}
			}
			else
			{
				switch ((ParkingType) GameConfig.nParkingIndex)
				{
				case ParkingType.QuarterTurn:
					return LangaugeClass.getInstance ().m_QuarterTurnText;

				case ParkingType.Meters:
					return LangaugeClass.getInstance ().m_MetersText;

				case ParkingType.CakeRoad:
					return LangaugeClass.getInstance ().m_CakeRoadText;

				case ParkingType.LimitWide:
					return LangaugeClass.getInstance ().m_LimitWideText;

				case ParkingType.RampStart:
					return LangaugeClass.getInstance ().m_RampStartText;

				case ParkingType.Side:
					return LangaugeClass.getInstance ().m_SideText;

				case ParkingType.RoughRoad:
					return LangaugeClass.getInstance ().m_RoughRoadText;

				case ParkingType.Bridge:
					return LangaugeClass.getInstance ().m_BridgeText;

				case ParkingType.Reverse:
					return LangaugeClass.getInstance ().m_ReverseText; 

				case ParkingType.S_Type:
					return LangaugeClass.getInstance().m_S_TypeText;
				// An unlisted parking index falls back to the Reverse explanation text.
				default:
					return LangaugeClass.getInstance ().m_ReverseText; 
				}
			}
		}
	}
	
	// 当前图片显示
	public static string curExplainImagePath
	{
		get
		{
			switch ((ParkingType) GameConfig.nParkingIndex)
			{
			case ParkingType.Reverse:
				return null;
			
			default:
				return null;
			}
		}
	}
	
	// 当前自学默认
	public static string[] curStudyString(int type)
	{
		// Type 0 and any value other than 1 or 2 give STRING_STUDY_AUTO.
		switch (type)
		{
		case 0:
		default:
			return LangaugeClass.getInstance().STRING_STUDY_AUTO;

		case 1:
			return LangaugeClass.getInstance().STRING_STUDY_MAUNAL;
			
		case 2:
			return LangaugeClass.getInstance().STRING_STUDY_INCAR;
		}
	}
	
	// 当前提示
	public static string[] curTipsString()
	{
		// Either demo flag returns the road tip text before any parking lookup.
		if (ParkingExplain.getInstance ().m_bDemoOther)
		{
			return LangaugeClass.getInstance ().m_Tip_RoadText;
		}

		if (ParkingDemoObject.getInstance()._RoadDemo)
		{
			return LangaugeClass.getInstance().m_Tip_RoadText;
		}
		
		// Each call that reaches this point copies GameConfig.nParkingIndex into
		// ParkingDemoObject._ParkingDemoType, overwriting what it held, before switching on it.
		ParkingDemoObject.getInstance()._ParkingDemoType = GameConfig.nParkingIndex;

		switch ((ParkingType) ParkingDemoObject.getInstance()._ParkingDemoType)
		{
		case ParkingType.QuarterTurn:
			return LangaugeClass.getInstance().m_Tip_QuarterTurnText;
			
		case ParkingType.Meters:
			return LangaugeClass.getInstance().m_Tip_MetersText;
			
		case ParkingType.CakeRoad:
			return LangaugeClass.getInstance().m_Tip_CakeRoadText;
			
		case ParkingType.LimitWide:
			return LangaugeClass.getInstance().m_Tip_LimitWideText;
			
		case ParkingType.RampStart:
			return LangaugeClass.getInstance().m_Tip_RampStartText;
			
		case ParkingType.Side:
			return LangaugeClass.getInstance().m_Tip_SideText;
			
		case ParkingType.RoughRoad:
			return LangaugeClass.getInstance().m_Tip_RoughRoadText;
			
		case ParkingType.Bridge:
			return LangaugeClass.getInstance().m_Tip_BridgeText;
			
		case ParkingType.Reverse:
			return LangaugeClass.getInstance().m_Tip_ReverseText;
			
		case ParkingType.S_Type:
			return LangaugeClass.getInstance().m_Tip_STypeText;

		// Unlisted parking indices fall back to m_Tip_STypeText.
		default:
			return LangaugeClass.getInstance().m_Tip_STypeText;
		}
	}
	
	// 当前失败说明
	public static string curFailMessage(bool common, int index)
	{
		string[] infos;

		// When common is true, the shared message list is used regardless of mode. Otherwise the
		// list depends on the current road or parking item.
		if (common)
		{
			infos = LangaugeClass.getInstance().m_fail_message_common;
		}
		else
		{
			if (GameConfig.nIsRoad)
			{
				switch ((RoadingType) GameConfig.nRoadIndex)
				{
				case RoadingType.Overtake:
					infos = LangaugeClass.getInstance().m_fail_message_level6;
					break;

				case RoadingType.Cross_Left:
					infos = LangaugeClass.getInstance().m_fail_message_level8;
					break;

				// Cross_Straight shares m_fail_message_level8 with Cross_Left.
				case RoadingType.Cross_Straight:
					infos = LangaugeClass.getInstance().m_fail_message_level8;
					break;
					
				// Road types with no list return a single space rather than an empty string; the
				// parking branch does the same.
				default:
					return " ";
				}
			}
			else
			{
				switch ((ParkingType) GameConfig.nParkingIndex)
				{
				case ParkingType.RampStart:
					infos = LangaugeClass.getInstance().m_fail_message_rampstart;
					break;
					
				case ParkingType.LimitWide:
					infos = LangaugeClass.getInstance().m_fail_message_limmitwide;
					break;
					
				case ParkingType.CakeRoad:
					infos = LangaugeClass.getInstance().m_fail_message_cakeroad;
					break;
					
				case ParkingType.Meters:
					infos = LangaugeClass.getInstance().m_fail_message_meters;
					break;
					
				case ParkingType.Reverse:
					infos = LangaugeClass.getInstance().m_fail_message_reverse;
					break;

				default:
					return " ";
				}
			}
		}

		// Only the upper bound is checked. With a three-entry list, index 3 or more returns a
		// single space, while index 2 returns the last entry.
		if (infos.Length <= index)
		{
			return " ";
		}
		else
		{
			return infos[index];
		}
	}

	// 当前报警提示
	public static string curWarnMessage(int index)
	{
		// Indices at or above the array length return the literal "Error" instead of throwing.
		if (index >= LangaugeClass.getInstance().m_warn_message.Length)
		{
			return "Error";
		}
		
		return LangaugeClass.getInstance().m_warn_message[index];
	}

	//	当前笔试错误显示
	public static string curWrittenError
	{
		get
		{
			return LangaugeClass.getInstance().m_written_error;
		}
	}
	
	//	当前笔试正确显示
	public static string curWrittenCorrect
	{
		get
		{
			return LangaugeClass.getInstance().m_written_correct;
		}
	}
	
	//	当前笔试正确率
	public static string curWrittenPrecent
	{
		get
		{
			return LangaugeClass.getInstance().m_written_percent;
		}
	}

	//	当前笔试显示的正确
	public static string right
	{
		get
		{
			return LangaugeClass.getInstance().m_written_answer_right;
		}
	}
	
	//	当前笔试显示的错误
	public static string error
	{
		get
		{
			return LangaugeClass.getInstance().m_written_answer_error;
		}
	}
	
	//	当前玩家性别
	public static string cur_text_boy
	{
		get
		{
			return LangaugeClass.getInstance().m_text_boy;
		}
	}
	
	//	当前玩家性别
	public static string cur_text_girl
	{
		get
		{
			return LangaugeClass.getInstance().m_text_girl;
		}
	}
	
	// 当前选择头像提示
	public static string cur_text_choose_head
	{
		get
		{
			return LangaugeClass.getInstance().m_text_choose_head;
		}
	}
	
	// 当前笔试单选题
	public static string cur_text_written_answer_single
	{
		get
		{
			return LangaugeClass.getInstance().m_written_answer_single;	
		}
	}
	
	// 当前笔试多选题
	public static string cur_text_written_answer_multi
	{
		get
		{
			return LangaugeClass.getInstance().m_written_answer_multi;	
		}
	}
}
