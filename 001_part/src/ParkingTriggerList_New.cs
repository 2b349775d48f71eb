/*
 * Collects this object's children as parking tags, sorts them by the number at the start of each
 * name, and hands them out in order through one static instance. The lowest-numbered child becomes
 * the start point and is removed from the list, so curTrans and next walk only the remaining tags.
 * Awake must run before getInstance returns anything.
 */
using UnityEngine;
using System.Collections;

public class ParkingTriggerList_New : MonoBehaviour {

	private System.Collections.ArrayList m_TagArray = new System.Collections.ArrayList();
	public int m_TagIndex = 0;
	private Transform m_TransStart=null;

	private static ParkingTriggerList_New instance;
	void Awake () {
		instance = this;
		for(int i=0;i<gameObject.transform.GetChildCount();i++)
		{
			// A name like 3-Cube gives index 3 and 12Cube gives 12, so each name needs at least
			// two characters and a leading number.
			string prefix = gameObject.transform.GetChild(i).name.Substring(0,2);
			int index;
			if(prefix.EndsWith("-"))
			{
				index = System.Convert.ToInt32(prefix.Substring(0,1));
			}
			else
			{
				index = System.Convert.ToInt32(prefix);
			}
			if(m_TagArray.Count==0)
			{
				m_TagArray.Add(gameObject.transform.GetChild(i));
			}
			else
			{
				bool bAppend = true;
				for(int j=0;j<m_TagArray.Count;j++)
				{
					string listedPrefix =((Transform)m_TagArray[j]).name.Substring(0,2);
					int listedIndex;
					if(listedPrefix.EndsWith("-"))
					{
						listedIndex = System.Convert.ToInt32(listedPrefix.Substring(0,1));
					}
					else
					{
						listedIndex = System.Convert.ToInt32(listedPrefix);
					}

					// Inserting before the first larger index keeps the list ascending, and equal
					// indices go after the existing ones. For example, indices 2, 0, 1 become 0,
					// 1, 2.
					if(listedIndex>index)
					{
						m_TagArray.Insert(j,gameObject.transform.GetChild(i));
						bAppend = false;
						break;
					}
				}

				if(bAppend==true)
				{
					m_TagArray.Add(gameObject.transform.GetChild(i));
				}
			}
		}	

		for(int i=0;i<m_TagArray.Count;i++)
		{
			Debug.Log(((Transform)m_TagArray[i]).name);
		}

		m_TransStart = (Transform)m_TagArray[0];
		m_TagArray.RemoveAt(0);
	}

	public static ParkingTriggerList_New getInstance()
	{
		return instance;
	}

	void Start () {
	}
	public Transform curTrans()
	{
		if(m_TagIndex<0 || m_TagIndex>=m_TagArray.Count)
			return null;
		return ((Transform)m_TagArray[m_TagIndex]);
	}

	public Transform startTrans()
	{
		return m_TransStart;
	}
	
	/// <summary>
	/// Advances the index and reports whether it still points at a tag. Past the end, curTrans
	/// returns null.
	/// </summary>
	public bool next()
	{
		m_TagIndex++;
		if(m_TagIndex >= m_TagArray.Count)
			return false;
		return true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
