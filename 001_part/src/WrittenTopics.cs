/*
 * Builds the list of topics for one written session and keeps the current position in it, along
 * with the player's favourite and error collections. Awake loads both collections, picks a topic
 * source from GameConfig.nWrittenType and fills m_ArrayTopic, either in order or by random draws.
 * Other code moves through the list with index, prev and next, reads topics by index and sets
 * sumbit. It then calls getScore, which also records wrong answers in the error collection.
 */
using UnityEngine;
using System.Collections;

public class WrittenTopics : MonoBehaviour 
{
	private Topics 		m_Topics;
	private TopicFav 	m_TopicFav;
	private TopicError 	m_TopicError;
	
	private WrittenType m_WrittenType;					//题目类型
	
	private int 		m_CurIndex;						//当前索引
	
	private ArrayList   m_ArrayTopic = new ArrayList();	//题目数组
	
	/// <summary>
	/// Set by other code once answers are handed in; WrittenTables reads it to decide whether to
	/// show results.
	/// </summary>
	private bool 		m_Sumbit;
	
	/// <summary>
	/// Set in Awake; getInstance returns null before that.
	/// </summary>
	private static WrittenTopics instance = null;
	
	public static WrittenTopics getInstance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		
		initTopics();
	}
	
	// Use this for initialization
	void Start () 
	{
		m_CurIndex = 0;
	}
	
	void Update()
	{
	}
		
	//初始化题目
	void initTopics()
	{
		// The error and favourite collections are loaded in every mode, since the error and
		// favourite modes reuse them as the topic source.
		m_TopicError = new TopicError();
		m_TopicError.LoadFile (-1);
		
		m_TopicFav = new TopicFav();
		m_TopicFav.LoadFile (-1);
		
		m_WrittenType = (WrittenType)GameConfig.nWrittenType;
			
		// Chapter mode loads only the chapter in GameConfig.nWrittenChapterIndex; the other bank
		// modes load with -1.
		switch(m_WrittenType)
		{
			//章节
			case WrittenType.Written_Chapter:
			{
				m_Topics = new TopicBank();
				m_Topics.LoadFile(GameConfig.nWrittenChapterIndex);
				break;
			}		
			//顺序
			case WrittenType.Written_Sequence:
			//模拟考试
			case WrittenType.Written_Detection:
			//标准考试
			case WrittenType.Written_Exam:
			{
				m_Topics = new TopicBank();
				m_Topics.LoadFile(-1);
				break;
			}		
			//随机
			case WrittenType.Written_Random:
			{
				m_Topics = new TopicBank();
				m_Topics.LoadFile(-1);
				break;
			}
			//错误
			case WrittenType.Written_Error:
			{
				m_Topics = m_TopicError;
				break;
			}
			//收藏
			case WrittenType.Written_Fav:
			{
				m_Topics = m_TopicFav;
				break;
			}
		}
		
		// Works on a copy, so drawing without replacement removes entries from tempArray and not
		// from m_Topics.topicArray.
		ArrayList tempArray = new ArrayList(m_Topics.topicArray);
		if(m_WrittenType == WrittenType.Written_Random || 
			m_WrittenType == WrittenType.Written_Detection ||
			m_WrittenType == WrittenType.Written_Exam)
		{
			int length = 0;
			int randomInt = 0;
			if(m_WrittenType == WrittenType.Written_Random)
			{
				length = tempArray.Count;
			}
			else
			{
				// Detection and exam draw 100 topics; random mode draws as many as there are.
				length = 100;
			}
			
			for(int i=0; i<length; i++)
			{
				// With one entry left, it is taken without the empty-index check and drawing
				// stops; with 3 entries in random mode, the third pass lands here.
				if(tempArray.Count <= 1)
				{
					randomInt = 0;
					
					string buffer = tempArray[randomInt].ToString ();
					TopicData tData = TopicDanalysis.StringToTopicData(buffer);
					m_ArrayTopic.Add(tData);
					
					break;
				}
				
				// The upper bound of the integer Random.Range is exclusive.
				randomInt = Random.Range(0, tempArray.Count);
				
				string tempStr = tempArray[randomInt].ToString ();
				tempArray.RemoveAt(randomInt);
				TopicData tempData = TopicDanalysis.StringToTopicData(tempStr);
				
				// Entries whose nIndex is empty are dropped, and i is stepped back so they do not
				// count toward length.
				if(tempData.nIndex == null || tempData.nIndex.Equals (string.Empty))
				{
					i--;
				}
				else
				{
					m_ArrayTopic.Add(tempData);
				}
			}
		}
		else
		{
			for(int i=0; i<tempArray.Count; i++)
			{
				string buffer = tempArray[i].ToString ();
				TopicData tData = TopicDanalysis.StringToTopicData(buffer);
				
				// The other modes keep the source order and skip entries with an empty nIndex.
				if(tData.nIndex == null || tData.nIndex.Equals (string.Empty))
				{
					continue;
				}
				
				m_ArrayTopic.Add(tData);
			}
		}
	}
	
	public int index
	{
		get
		{
			return m_CurIndex;
		}
		set
		{
			m_CurIndex = value;
		}
	}
	
	public int count
	{
		get
		{
			return m_ArrayTopic.Count;
		}
	}
	
	public TopicData dataByIndex(int index)
	{
		// index must lie between 0 and count - 1.
		return (TopicData)m_ArrayTopic[index];
	}
	
	public TopicData curData()
	{
		return dataByIndex (m_CurIndex);
	}
	
	public void prev()
	{
		m_CurIndex --;
		if(m_CurIndex <= 0)
		{
			m_CurIndex = 0;
		}
	}
	
	public void next()
	{
		m_CurIndex ++;
		// Clamped to the last topic.
		if(m_CurIndex >= m_ArrayTopic.Count - 1)
		{
			m_CurIndex = m_ArrayTopic.Count - 1;
		}
	}
	
	public void alterTopicData(TopicData data)
	{
		// Replaces the topic at the current index while keeping the list order.
		m_ArrayTopic.RemoveAt(m_CurIndex);
		m_ArrayTopic.Insert(m_CurIndex, data);
	}
	
	public bool sumbit
	{
		get
		{
			return m_Sumbit;
		}
		set
		{
			m_Sumbit = value;
		}
	}
	
	//清除收藏
	public void removeFav()
	{
		TopicData data = (TopicData)m_ArrayTopic[index];
		string buffer = TopicDanalysis.TopicDataToString(data);
		
		// Favourites and errors are matched by the topic's serialized string: adding is skipped
		// when the string is present, and removal when it is absent.
		if( ! m_TopicFav.Contains(buffer))
		{
			return;
		}
		
		m_TopicFav.removeTopic(buffer);
	}
	
	//添加收藏
	public void addFav()
	{
		addFav(m_CurIndex);
	}
	
	void addFav(int index)
	{
		TopicData data = (TopicData)m_ArrayTopic[index];
		string buffer = TopicDanalysis.TopicDataToString(data);
		
		if(m_TopicFav.Contains(buffer))
		{
			return;
		}
		
		m_TopicFav.addTopic(buffer);
	}
	
	//判断是否已经收藏
	public bool inFav()
	{
		return inFav(m_CurIndex);
	}
	
	bool inFav(int index)
	{
		TopicData data = (TopicData)m_ArrayTopic[index];
		string buffer = TopicDanalysis.TopicDataToString(data);
		return m_TopicFav.Contains(buffer);
	}
	
	//清除错误
	public void removeError()
	{
		TopicData data = (TopicData)m_ArrayTopic[index];
		string buffer = TopicDanalysis.TopicDataToString(data);
		
		if( ! m_TopicError.Contains(buffer))
		{
			return;
		}
		
		m_TopicError.removeTopic(buffer);
	}
	
	//添加错误
	public void addError()
	{
		addError(m_CurIndex);
	}
	
	void addError(int index)
	{
		TopicData data = (TopicData)m_ArrayTopic[index];
		string buffer = TopicDanalysis.TopicDataToString(data);
		
		if(m_TopicError.Contains(buffer))
		{
			return;
		}
		
		m_TopicError.addTopic(buffer);
	}
	
	//获得成绩
	public int getScore()
	{
		int score = 0;
		for(int i=0; i<m_ArrayTopic.Count; i++)
		{			
			TopicData data = (TopicData)m_ArrayTopic[i];
			// Unanswered topics score nothing and are not recorded. Answered wrong topics go to
			// the error collection, where the Contains check in addError avoids duplicates on
			// repeated calls.
			if(WrittenScene.getInstance.isRight(data.nAnswerArray_Cur, data.nAnswerArray))
			{
				score ++;
			}
			else
			{
				if(data.nAnswerArray_Cur.Count != 0)
				{
					addError(i);
				}
			}
		}
		
		return score;
	}
	
	//获得下一道没做过的题目
	public int getNextNotDoneIndex(int startIndex)
	{
		int nextIndex = -1;
		for (int i = 0; i < m_ArrayTopic.Count; i++)
		{
			// Searches forward from startIndex and wraps: with 100 topics and a start of 98, it
			// checks 98, 99, 0, 1 and so on.
			nextIndex = (startIndex + i) % m_ArrayTopic.Count;
			TopicData topic = (TopicData)m_ArrayTopic[nextIndex];
			if(topic.nAnswerArray_Cur.Count == 0)
			{
				return nextIndex;
			}
		}
		// When every topic is answered, this is the topic just before startIndex; an empty list
		// gives -1.
		return nextIndex;
	}
}
