using UnityEngine;

using System;

/// <summary>
/// Stored one key per line by PlayerDanalysis, which also lists the fields that survive a reload.
/// </summary>
public class PlayerData
{
	public string	nFile;										//	存档文件名
	public string	nName;										//	名称
	public int		nCountry;									//	国家
	public string	nImage;										//	头像
	public string	nEMail;										//	电子信箱
	public int		nICard;										//	身份证
	public int		nSex;										//	性别
	public int		nBlog					= 0;				//	主页
	public DateTime		nBirthDay				= default (DateTime);
	public bool nPassAll = false;
	
	public ExamInfo nInfoWritten		= default (ExamInfo);	//	笔	试信息
	public ExamInfo nInfoSite			= default (ExamInfo);	//	场	地信息
	public ExamInfo nInfoRoad			= default (ExamInfo);	//	道	路信息

	public int		nExamBest			= 0;				//	最佳考试成绩

	public RandomInfo nRandomSite		= default (RandomInfo);	//	随机场地考试

	public DateTime nCardDate			= default (DateTime);

	/// <summary>
	/// The length of 23 fixes the 24-field level line that the parser expects.
	/// </summary>
	public bool[]	nLevelPass = new bool[23];					//	关卡通过情况
	
	public PlayerData ()
	{
		
	}
}
