/*
 * Loads topic lines from text resources named TopicBank/chapterN, one per chapter up to
 * GameConfig.nWrittenChapterNum, which is forced to 1 for English. Each chapter's non-blank lines
 * are kept as an ArrayList inside m_TopicArray. LoadFile loads every chapter when index is -1, or
 * only the indexed one otherwise. topicArray then flattens the chapters into one list.
 */
using UnityEngine;
using System.Collections;

	public class TopicBank : Topics 	{
	#region variables
	ArrayList m_TopicTitles;
	ArrayList m_FileName = new ArrayList();
	public TopicBank()
	{
		m_FolderFullName = Application.dataPath;
	}
	#endregion
	#region LoadFilesRule
	public override void LoadFile(int index = -1)
	{
		if (GameConfig.nLanguage == (int)Language.English)
		{
			GameConfig.nWrittenChapterNum = 1;
		}
		for(int i = 0; i < GameConfig.nWrittenChapterNum; i++)
		{
			// Names are one-based: i = 0 yields chapter1.
			m_FileName.Add("TopicBank/chapter"+(i+1));
		}
		m_TopicArray = new ArrayList(m_FileName.Count);
		m_TopicTitles = new ArrayList(m_FileName.Count);
		if(index == -1)
		{
			LoadAllFiles();
		}
		else
		{
			// Only the selected chapter is loaded, so it sits at position 0 of m_TopicArray
			// whatever its index.
			LoadSelectFile(index);
		}

	}
	
	void LoadSelectFile(int index)
	{
		string filename = (string)m_FileName[index];
		ArrayList arr = LoadFile(m_FolderFullName, filename);
		m_TopicArray.Add(arr);
	}
	void LoadAllFiles()
	{
		for(int i = 0; i<m_FileName.Count; i++)
		{
			string filename = (string)m_FileName[i];
			ArrayList arr = LoadFile(m_FolderFullName, filename);
			m_TopicArray.Add(arr);
		}
	}
	ArrayList LoadFile(string path, string name)
	{

		name = Code_Tools.fullPath(name);
		TextAsset textset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
		string[] lines = textset.text.Split('\n');
		if(lines.Length < 0)
		{
			return new ArrayList();
		}
		else
		{
			ArrayList arr = new ArrayList();
			
			for(int index = 0; index < lines.Length; index++)
			{
				// Skips lines that are empty or a single space.
				if(lines[index].Equals(string.Empty)|| lines[index].Equals(" ")||lines[index].Equals("\n"))
				continue;
				arr.Add(lines[index]);
			}
			
			return arr;
		}
	}
	public override ArrayList topicArray{
		get{
			// A new flat list is built on each get, in chapter order and then line order.
			ArrayList list = new ArrayList();
			for(int i = 0; i < m_TopicArray.Count; i++)
			{
				ArrayList chapter = (ArrayList)m_TopicArray[i];
				for(int j = 0; j < chapter.Count; j++)
				{
					list.Add(chapter[j]);
				}
			}
			return list;
		}
	}
	#endregion
}
