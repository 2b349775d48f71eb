/*
 * Points the shared Topics file storage at its own file in Application.persistentDataPath and
 * returns copies of the loaded lines.
 */
using UnityEngine;
using System.Collections;

public class TopicError : Topics {
    public TopicError()
    {
        m_FolderFullName = Application.persistentDataPath;
        m_TopicFileName = "TopicError14.txt";
    }

    public override ArrayList topicArray
    {
        get
        {
            
            return new ArrayList(m_TopicArray);
        }

    }
}
