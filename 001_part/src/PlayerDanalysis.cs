/*
 * Converts a PlayerData to a list of text lines and back; PlayerSave writes each entry as its own
 * line in a player file. Each scalar field becomes a "key|value" line, and the 23 level flags
 * share one line that begins with "level". ArrayToData splits each line on the separator and
 * routes it by part count and key. Values are parsed through getValue overloads chosen by the
 * target field's type, and unmatched entries are ignored, leaving the PlayerData defaults.
 */
using UnityEngine;
using System.Collections;

using System;

/// <summary>
/// 解析PlayerData类存储所需要的数据格式，与PlayerData进行相互转换
/// </summary> 

public class PlayerDanalysis : MonoBehaviour
{
	
	//	数据连接符
	private static char separator = '|';
	
	/// <summary>
	/// 玩家所有数据存储格式转换-->PlayerData to Object[]
	/// </summary>
	/// <returns>
	/// The to array.
	/// </returns>
	/// <param name='data'>
	/// Data.
	/// </param>
	public static ArrayList DataToArray (PlayerData data)
	{
		ArrayList result = new ArrayList();
	
		// Values are formatted by string concatenation, so bools become "True"/"False" and
		// DateTime uses the current culture's default format. ArrayToData parses these back with
		// the matching Convert calls.
		result.Add("file"				+ separator + data.nFile);
		result.Add("name"				+ separator + data.nName);
		result.Add("country"			+ separator + data.nCountry);
		result.Add("image"				+ separator + data.nImage);
		result.Add("email"				+ separator + data.nEMail);
		result.Add("card"				+ separator + data.nICard);
		result.Add("sex"				+ separator + data.nSex);
		result.Add("blog" 				+ separator + data.nBlog);
		result.Add("birthDay" 			+ separator + data.nBirthDay);
		result.Add("exam_best"			+ separator + data.nExamBest);
		result.Add("card_date"			+ separator + data.nCardDate);
		result.Add("pass_all"           + separator + data.nPassAll);
		
		result.Add("pass_written"		+ separator + data.nInfoWritten.nPass);
		result.Add("written_life"		+ separator + data.nInfoWritten.nLife);
		result.Add("written_score"		+ separator + data.nInfoWritten.nScore);
		
		result.Add("pass_site"			+ separator + data.nInfoSite.nPass);
		result.Add("site_life"			+ separator + data.nInfoSite.nLife);
		result.Add("site_score"			+ separator + data.nInfoSite.nScore);

		result.Add("pass_road"			+ separator + data.nInfoRoad.nPass);
		result.Add("road_life"			+ separator + data.nInfoRoad.nLife);
		result.Add("road_score"			+ separator + data.nInfoRoad.nScore);
		
		//	随机场地考试

		result.Add ("site_random"       + separator + data.nRandomSite.nRandom);
		result.Add ("site_random_value0"+ separator + data.nRandomSite.nValue0);
		result.Add ("site_random_value1"+ separator + data.nRandomSite.nValue1);
		result.Add ("site_random_value2"+ separator + data.nRandomSite.nValue2);
		result.Add ("site_random_pass0" + separator + data.nRandomSite.nPass0);
		result.Add ("site_random_pass1" + separator + data.nRandomSite.nPass1);
		result.Add ("site_random_pass2" + separator + data.nRandomSite.nPass2);
		
		//	关卡通关情况
		
		string level = "level";
		// With 23 flags the line reads "level|True|False|..." and splits into 24 parts, which is
		// the count ArrayToData checks for.
		for(int i=0; i<data.nLevelPass.Length; i++)
		{
			level = level + separator + data.nLevelPass[i];
		}
		
		result.Add(level);
		
		return result;
	}

	/// <summary>
	/// 玩家所有数据存储格式转换-->Object[] to PlayerData
	/// </summary>
	/// <returns>
	/// The to data.
	/// </returns>
	/// <param name='array'>
	/// Array.
	/// </param>
	public static PlayerData ArrayToData (ArrayList array)
	{
		PlayerData result = new PlayerData ();

		for(int i=0; i<array.Count; i++)
		{
			// A value that contains the separator splits into more parts. For example, a name
			// "a|b" gives three parts, matches neither branch, and that field keeps its default.
			string[] value = array[i].ToString().Split(separator);
			
			//	关卡通关数据
			
			if(value.Length == 24)
			{
				// An empty or single-space key or first value skips the whole line. For example, a
				// null nImage is written as "image|", splits into "image" and "", and nImage stays
				// null.
				if (value[0].Equals(string.Empty) || value[1].Equals(string.Empty) || value[0].Equals(" ") || value[1].Equals(" ") || value[0] == null || value[1] == null)
				{
					continue;
				}
				
				if(value[0].Equals("level"))
				{
					// Parts 1 to 23 fill nLevelPass[0] to nLevelPass[22]. Each part must be text
					// that Convert.ToBoolean accepts, or a FormatException is thrown.
					for(int j=1; j<24; j++)
					{
						result.nLevelPass[j-1] = getValue(result.nLevelPass[j-1], value[j]);
					}
				}
				
				continue;
			}
			
			//	其他
			
			if(value.Length == 2)
			{
				if (value[0].Equals(string.Empty) || value[1].Equals(string.Empty) || value[0].Equals(" ") || value[1].Equals(" ") || value[0] == null || value[1] == null)
				{
					continue;
				}
				
				// Keys with no case here leave their field at the PlayerData default.
				switch(value[0])
				{
				case "file":
					result.nFile = getValue(result.nFile, value[1]);
					break;
				case "name":
					result.nName = getValue(result.nName, value[1]);
					break;
				case "image":
					result.nImage = getValue(result.nImage, value[1]);
					break;
				case "card":
					result.nICard = getValue(result.nICard, value[1]);
					break;
				case "card_date":
					result.nCardDate = getValue(result.nCardDate, value[1]);
					break;
				case "sex":
					result.nSex = getValue(result.nSex, value[1]);
					break;
				case "exam_best":
					result.nExamBest = getValue(result.nExamBest, value[1]);
					break;
				case "pass_all":
					result.nPassAll = getValue (result.nPassAll, value[1]);
					break;
				
				case "pass_written":
					result.nInfoWritten.nPass = getValue(result.nInfoWritten.nPass, value[1]);
					break;
				case "written_life":
					result.nInfoWritten.nLife = getValue(result.nInfoWritten.nLife, value[1]);
					break;
				case "written_score":
					result.nInfoWritten.nScore = getValue(result.nInfoWritten.nScore, value[1]);
					break;
					
				case "pass_site":
					result.nInfoSite.nPass = getValue(result.nInfoSite.nPass, value[1]);
					break;
				case "site_life":
					result.nInfoSite.nLife = getValue(result.nInfoSite.nLife, value[1]);
					break;
				case "site_score":
					result.nInfoSite.nScore = getValue(result.nInfoSite.nScore, value[1]);
					break;
					
				case "pass_road":
					result.nInfoRoad.nPass = getValue(result.nInfoRoad.nPass, value[1]);
					break;
				case "road_life":
					result.nInfoRoad.nLife = getValue(result.nInfoRoad.nLife, value[1]);
					break;
				case "road_score":
					result.nInfoRoad.nScore = getValue(result.nInfoRoad.nScore, value[1]);
					break;
					
				case "site_random":
					result.nRandomSite.nRandom = getValue(result.nRandomSite.nRandom, value[1]);
					break;
				case "site_random_value0":
					result.nRandomSite.nValue0 = getValue(result.nRandomSite.nValue0, value[1]);
					break;
				case "site_random_value1":
					result.nRandomSite.nValue1 = getValue(result.nRandomSite.nValue1, value[1]);
					break;
				case "site_random_value2":
					result.nRandomSite.nValue2 = getValue(result.nRandomSite.nValue2, value[1]);
					break;
				case "site_random_pass0":
					result.nRandomSite.nPass0 = getValue(result.nRandomSite.nPass0, value[1]);
					break;
				case "site_random_pass1":
					result.nRandomSite.nPass1 = getValue(result.nRandomSite.nPass1, value[1]);
					break;
				case "site_random_pass2":
					result.nRandomSite.nPass2 = getValue(result.nRandomSite.nPass2, value[1]);
					break;
				}
				continue;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// 转换：键盘-->值-->玩家数据
	/// </summary>
	private static PlayerData setValueToData(string key, string value, PlayerData data)
	{
		switch(key)
		{
		case "file":
			data.nFile = getValue(data.nFile, value);
			break;
		
		case "name":
			data.nName = getValue(data.nName, value);
			break;
		case "image":
			data.nImage = getValue(data.nImage, value);
			break;
		case "card":
			data.nICard = getValue(data.nICard, value);
			break;
		case "card_date":
			data.nCardDate = getValue(data.nCardDate, value);
			break;
		case "sex":
			data.nSex = getValue(data.nSex, value);
			break;
		case "exam_best":
			data.nExamBest = getValue(data.nExamBest, value);
			break;
		case "pass_all":
			data.nPassAll = getValue(data.nPassAll, value);
			break;
		case "pass_written":
			data.nInfoWritten.nPass = getValue(data.nInfoWritten.nPass, value);
			break;
		}

		return data;
	}

	//	获得数值
	
	private static string getValue (string	type, string value)
	{
		return Convert.ToString (value);
	}
	
	private static bool getValue (bool		type, string value)
	{
		// Throws FormatException for text other than "True"/"False" (case-insensitive), so one
		// malformed line aborts the whole ArrayToData call.
		return Convert.ToBoolean (value);
	}
	
	private static int getValue (int		type, string value)
	{
		// Throws FormatException on non-numeric text and OverflowException beyond the int range.
		return Convert.ToInt32 (value);
	}
	private static DateTime getValue(DateTime type, string value)
	{
		// Parses with the current culture, matching how DataToArray formatted the value.
		return Convert.ToDateTime (value);
	}
}
