/*
 * Holds the player profiles loaded from the Players folder under Application.persistentDataPath
 * and tracks which one is selected. On first use, the singleton scans the folder and parses each
 * .txt file through PlayerDanalysis.ArrayToData. It then selects the profile whose file name
 * matches the one stored by Code_GameSave. Adding, editing or selecting a profile writes its file
 * name back to Code_GameSave, and adding or editing also rewrites the profile's file.
 */
using UnityEngine;
using System.Collections;

using System;
using System.IO;

public class PlayerSave
{
	private int					m_PlayerIndex = 0;				//	选择第几个档
	private static PlayerSave	instance = null;				//	单例
	
	private ArrayList			m_FileNameArray = new ArrayList();	//	所有文件名
	private ArrayList 			m_PlayerDataArray = new ArrayList();	//	玩家所有资料
	
	private static string		m_FolderFullName = null;			//	文件夹名称
	
	
	/// <summary>
	/// 	单例模式，构造函数
	/// </summary>
	private PlayerSave()
	{
		m_FolderFullName		= Application.persistentDataPath + "/Players";

		FindFileInFolder		();
	}
	
	/// <summary>
	/// 	单例模式
	/// </summary>
	public static PlayerSave getInstance ()
	{
		if(instance == null)
		{
			instance = new PlayerSave();
		}
		
		return instance;
	}
	
	/// <summary>
	/// 	添加玩家的资料
	/// </summary>
	public void addPlayer(PlayerData data)
	{
		m_PlayerDataArray.Add (data);
		// The new profile becomes current, so the SaveFile call below writes it.
		m_PlayerIndex = m_PlayerDataArray.Count - 1;
		Debug.Log ("add:m_PlayerIndex = " + m_PlayerIndex);
		SaveFile();
	}
	
	/// <summary>
	/// 	修改玩家的资料
	/// </summary>
	public void alterPlayer(PlayerData data)
	{
		// Replaces the profile at the current index. RemoveAt throws ArgumentOutOfRangeException
		// if that index is not valid, for example when no profile is loaded.
		m_PlayerDataArray.RemoveAt(m_PlayerIndex);
		m_PlayerDataArray.Insert(m_PlayerIndex, data);
		SaveFile();
	}
	
	/// <summary>
	/// 	获得某个人的资料
	/// </summary>
	public PlayerData getPlayerData(int index)
	{
		if(index < 0 || index >= m_PlayerDataArray.Count)
		{
			// Out-of-range requests get a fresh PlayerData that is not stored in the list, so
			// changes made to it are not saved by SaveFile().
			return new PlayerData();
		}
		else
		{
			return (PlayerData) m_PlayerDataArray[index];
		}
	}
	
	/// <summary>
	/// 	获得某个人的资料
	/// </summary>
	/// <returns>The player data.</returns>
	public PlayerData getPlayerData()
	{
		return getPlayerData(m_PlayerIndex);
	}
	
	/// <summary>
	/// 	选择第几个档,默认为0
	/// </summary>
	public int playerIndex
	{
		get
		{
			return this.m_PlayerIndex;
		}
		set
		{
			// Invalid values are ignored and keep the previous selection.
			if(value < 0 || value >= m_PlayerDataArray.Count)
			{
				return;
			}
			
			m_PlayerIndex = value;
			//	记录当前玩家
			PlayerData pData = (PlayerData) m_PlayerDataArray[m_PlayerIndex];
			// Storing the file name lets the next launch reselect this profile in LoadAllFiles.
			Code_GameSave.getInstance().m_GameData.nFile = pData.nFile;
			Code_GameSave.getInstance ().SaveFile();
		}
	}
	
	//	玩家总数
	public int playerCount
	{
		get
		{
			return m_PlayerDataArray.Count;
		}
	}
	
	/// <summary>
	/// Finds the file in folder.
	/// </summary>
	private void FindFileInFolder()
	{
		if(!Directory.Exists(m_FolderFullName))
		{
			Directory.CreateDirectory(m_FolderFullName);
		}
		
		DirectoryInfo theFolder					= new DirectoryInfo (m_FolderFullName);
		foreach (FileInfo fileInfo in theFolder.GetFiles())
		{
			// Names shorter than six characters are skipped; generated names such as "304812.txt"
			// are ten characters long.
			if(fileInfo.Name.Length < 6)
			{
				continue;
			}
			
			if(!fileInfo.Name.EndsWith(".txt"))
			{
				continue;
			}
			
			m_FileNameArray.Add(fileInfo.Name);
		}
		
		LoadAllFiles (m_FileNameArray);
	}
	
	/// <summary>
	/// 	载入保存的文件
	/// </summary>
	private void LoadAllFiles(ArrayList fileArray)
	{
		for(int i=0; i<fileArray.Count; i++)
		{
			string fileName = fileArray[i].ToString();
			ArrayList	array = LoadFile (m_FolderFullName, fileName);
			
			// Empty or unreadable files are skipped, so list positions count only the profiles
			// actually loaded.
			if(array.Count == 0)
			{
				continue;
			}
			if(fileName.Equals(Code_GameSave.getInstance().m_GameData.nFile))
			{
				// Count before the Add below is the index the matching profile will take.
				m_PlayerIndex = m_PlayerDataArray.Count;
			}
			
			PlayerData data							= PlayerDanalysis.ArrayToData(array);
			m_PlayerDataArray.Add(data);
		}
	}
	
	/// <summary>
	/// 随机生成文件名称
	/// </summary>
	/// <returns>The file name.</returns>
	private string RandomFileName()
	{
		string fileName = string.Empty;
		while(true)
		{
			// The int overload of Random.Range excludes its upper bound, so each of the six digits
			// is 0 to 8.
			fileName = 	Convert.ToString(UnityEngine.Random.Range(0, 9)) +
				Convert.ToString(UnityEngine.Random.Range(0, 9)) +
				Convert.ToString(UnityEngine.Random.Range(0, 9)) +
				Convert.ToString(UnityEngine.Random.Range(0, 9)) +
				Convert.ToString(UnityEngine.Random.Range(0, 9)) +
				Convert.ToString(UnityEngine.Random.Range(0, 9)) + ".txt";
			// Retries until the name is not among the listed files, then reserves it so later
			// calls cannot pick it again.
			if(!m_FileNameArray.Contains(fileName))
			{
				m_FileNameArray.Add(fileName);
				break;
			}
		}

		return fileName;
	}

	/// <summary>
	/// 保存文件
	/// </summary>
	/// <param name="data">Data.</param>
	public void SaveFile(PlayerData data)
	{
		//	没有名称的生成名称
		if(data.nFile == null)
		{
			data.nFile = RandomFileName ();
		}
		
		// Empty names or names not ending in .txt are also replaced, since FindFileInFolder would
		// not load them.
		if(data.nFile.Equals(string.Empty) || !data.nFile.EndsWith(".txt"))
		{
			data.nFile = RandomFileName();
		}
		
		//	gmae记录当前档
		Code_GameSave.getInstance().m_GameData.nFile = data.nFile;
		Code_GameSave.getInstance().SaveFile();
		
		int stage									= 0;
		// The stage counts exams passed in order. Written not passed gives 0, written passed but
		// not site gives 1, written and site passed but not road gives 2, and all three give 3.
		// nExamBest keeps the maximum, so a stored 2 stays 2 when the stage is 1.
		if(!data.nInfoWritten.nPass)
		{
			stage									= 0;	
		}
		else if(!data.nInfoSite.nPass)
		{
			stage									= 1;
		}
		else if(!data.nInfoRoad.nPass)
		{
			stage									= 2;
		}
		else
		{
			stage									= 3;
		}
		
		data.nExamBest								= Math.Max (data.nExamBest, stage);
		
		// Delete first because CreateFile appends; each line from DataToArray then goes in as its
		// own line.
		DeleteFile(m_FolderFullName, data.nFile);
		ArrayList	array							=	PlayerDanalysis.DataToArray(data);
		for(int i=0; i<array.Count; i++)
		{
			CreateFile (m_FolderFullName, data.nFile, array[i].ToString());
		}
	}

	/// <summary>
	/// 保存文件
	/// </summary>
	public void SaveFile()
	{
		if(m_PlayerIndex < 0 || m_PlayerIndex >= m_PlayerDataArray.Count)
		{
			return;
		}
		
		PlayerData data								= (PlayerData) m_PlayerDataArray[m_PlayerIndex];
		SaveFile(data);
	}

	/// <summary>
	/// 加载文件
	/// </summary>
	private ArrayList LoadFile(string path, string name)
	{
		StreamReader sr								= null;
		
		try
		{
			sr										= File.OpenText(path + "//" + name);
		}
		catch(Exception e)
		{
			Debug.Log(e.Message);
			// Returns an empty list on failure, which LoadAllFiles treats as a file to skip.
			return new ArrayList();
		}
		
		string line									= null;
		ArrayList lines								= new ArrayList();
		
		while((line = sr.ReadLine()) != null)
		{
			lines.Add(line);
		}
		
		sr											.Close();
		sr											.Dispose();
		return lines;
	}
	
	/// <summary>
	///	删除目标文件
	/// </summary>
	protected void DeleteFile(string path, string name)
	{
		File.Delete(path + "//" + name);
	}

	/// <summary>
	/// 	创建并保存文件(文件名，文件内容，追加的文件路径)
	/// </summary>
	protected void CreateFile(string path, string name, string info)
	{
		StreamWriter sw;
		FileInfo fileInfo							= new FileInfo(path + "//" + name);
		if(!fileInfo.Exists)
		{
			sw										= fileInfo.CreateText();
		}
		else
		{
			sw										= fileInfo.AppendText();
		}
		sw											.WriteLine(info);
		sw											.Close();
		sw											.Dispose();
	}
}
