/*
 * Keeps the game-wide settings (sound, music, nManual and the current player file name) in
 * m_GameData and mirrors them to a four-line text file under Application.persistentDataPath. The
 * single instance is built on the first getInstance call, which loads the file, writes the
 * defaults if the file is missing, and otherwise parses it. SaveFile rewrites the file in a fixed
 * field order, and analysisData reads the lines back by position. Other code changes m_GameData
 * directly and then calls SaveFile.
 */
using UnityEngine;
using System.Collections;
using System.IO;

using System;

/// <summary>
/// 主要负责对本地将要保存的文件的操作
/// </summary>
public class Code_GameSave
{
	private string				m_FolderFullName;
	private string				m_FileName				= "GameSave.txt";
	
	public GameData				m_GameData				= new GameData();		//游戏保存数据
	
	private ArrayList			m_GameArray				= new ArrayList();
	
	private static Code_GameSave instance				   = null;		
	
	//	游戏数据
	private Code_GameSave ()
	{
		m_GameData.nSound									= true;
		m_GameData.nMusic									= true;
		m_GameData.nManual									= false;
		m_GameData.nFile									= string.Empty;
		m_FolderFullName									= Application.persistentDataPath;
		
		// LoadFile returns null only when opening fails, for example on first launch, so a fresh
		// install writes the defaults set above.
		m_GameArray											= LoadFile (m_FolderFullName, m_FileName);
		
		if(m_GameArray == null)
		{
			SaveFile();
		}
		else
		{
			analysisData(); 
		}
	}
	
	public static Code_GameSave getInstance ()
	{
		if(instance == null)
		{
			instance = new Code_GameSave();
		}
		return instance;
	}
	
	/// <summary>
	/// 	创建并保存文件(文件名，文件内容，追加的文件路径)
	/// </summary>
	private void CreateFile(string path, string name, string info)
	{
		StreamWriter sw;
		// Appends when the file already exists, so each call adds exactly one line; SaveFile
		// relies on this after deleting the file.
		FileInfo file								= new FileInfo(path + "//" + name);
		if(!file.Exists)
		{
			sw										= file.CreateText();
		}
		else
		{
			sw										= file.AppendText();
		}
		sw											.WriteLine(info);
		sw											.Close();
		sw											.Dispose();
	}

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
			return null;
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
	/// 	UI--给当前UI上的按钮添加声音
	/// </summary>
	public void setButtonSound(iGUI.iGUIRoot iguiRoot)
	{
		iGUI.iGUIButton[] buttons								= iguiRoot.GetComponentsInChildren<iGUI.iGUIButton>();
		for(int i=0; i<buttons.Length; i++)
		{
			// Buttons without an audio component get a play-sound action on onClickUp, and buttons
			// that have one are only unmuted. When sound is off, existing audio is muted.
			if(m_GameData.nSound)
			{
				if (buttons[i].audio == null)
				{
					iGUI.iGUIPlaySoundAction action					= buttons[i].addAction<iGUI.iGUIPlaySoundAction>("onClickUp");
					
					action.clip										= (AudioClip) Resources.Load("Audio/Sound/Button", typeof(AudioClip));
					action.audio.rolloffMode						= AudioRolloffMode.Custom;
				}
				else
				{
					buttons[i].audio.mute							= false;
				}
			}
			else if (buttons[i].audio)
			{
				buttons[i].audio.mute							= true;
			}
		}
	}
	
	/// <summary>
	/// 	UI--给图片设置声音
	/// </summary>
	public void setImageMusic(iGUI.iGUIImage image)
	{
		image.audio.mute									= !m_GameData.nMusic;
	}

	/// <summary>
	/// 	UI--给按钮设置声音
	/// </summary>
	public void setButtonMusic(iGUI.iGUIImage button)
	{
		button.audio.mute									= !m_GameData.nMusic;
	}
	
	/// <summary>
	/// 保存文件
	/// </summary>
	public void SaveFile()
	{	
		// Delete first because CreateFile appends; without this the four new lines would follow
		// the old ones, and the next load would count eight lines.
		DeleteFile(m_FolderFullName, m_FileName);
		CreateFile(m_FolderFullName, m_FileName, Convert.ToString(m_GameData.nSound));
		CreateFile(m_FolderFullName, m_FileName, Convert.ToString(m_GameData.nMusic));
		CreateFile(m_FolderFullName, m_FileName, Convert.ToString(m_GameData.nManual));
		CreateFile (m_FolderFullName, m_FileName, m_GameData.nFile);
	}

	/// <summary>
	///	删除目标文件
	/// </summary>
	protected void DeleteFile(string path, string name)
	{
		File.Delete(path + "//" + name);
	}
	
	/// <summary>
	/// 解析数据
	/// </summary>
	public void analysisData()
	{
		// Any other line count, including an empty file, rewrites the file from the values
		// currently in m_GameData instead of parsing it.
		if(m_GameArray.Count != 4)
		{
			SaveFile();
			return;
		}
		
		// Lines are read by position. Convert.ToString(bool) wrote "True" or "False", which
		// Convert.ToBoolean accepts; any other text throws FormatException.
		m_GameData.nSound									= Convert.ToBoolean(m_GameArray[0].ToString());
		m_GameData.nMusic									= Convert.ToBoolean(m_GameArray[1].ToString());
		m_GameData.nManual									= Convert.ToBoolean(m_GameArray[2].ToString());
		m_GameData.nFile									= m_GameArray[3].ToString();
	}
}
