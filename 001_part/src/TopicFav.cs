/*
 * Uses the Topics file storage with a separate file in Application.persistentDataPath, returning
 * copies of the loaded lines.
 */
using UnityEngine;
using System.Collections;

public class TopicFav : Topics
{

    public TopicFav()
    {
        m_FolderFullName = Application.persistentDataPath;
        m_TopicFileName = "TopicFav14.txt";
    }

    public override ArrayList topicArray
    {
        get
        {
            return new ArrayList(m_TopicArray);
        }

    }
}
