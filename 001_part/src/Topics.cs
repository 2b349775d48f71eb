/*
 * Keeps a list of text lines, one per topic, in a file and mirrors it in memory. LoadFile fills
 * m_TopicArray from the file and copies it into m_TempArray. addTopic and removeTopic change only
 * m_TempArray and the file, so m_TopicArray and Count stay stale until the next load. LoadFile
 * should run before adding or removing: otherwise the duplicate check cannot see lines already in
 * the file, and removeTopic finds nothing to remove.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class Topics : MonoBehaviour
{
    protected string m_FolderFullName;
    protected string m_TopicFileName;
    public ArrayList m_TopicArray = new ArrayList();
    public ArrayList m_TempArray = new ArrayList();

    /// <summary>
    /// Appends one line, creating the file on first use; path and name are joined with "//".
    /// </summary>
    protected void CreateFile(string path, string name, string info)
    {
        StreamWriter writer;
        FileInfo file = new FileInfo(path + "//" + name);
        if (!file.Exists)
        {
            writer = file.CreateText();
        }
        else
        {
            writer = file.AppendText();
        }

        writer.WriteLine(info);
        writer.Close();
        writer.Dispose();
    }

    /// <summary>
    /// Replaces the whole file: after DeleteFile the file no longer exists, so CreateText starts it
    /// empty, and each entry is written as one line via ToString.
    /// </summary>
    protected void CreateFile(string path, string name, ArrayList info)
    {
        DeleteFile(path, name);
        StreamWriter writer;
        FileInfo file = new FileInfo(path + "//" + name);
        if (!file.Exists)
        {
            writer = file.CreateText();
        }
        else
        {
            writer = file.AppendText();
        }


        for (int i = 0; i < info.Count; i++)
        {
            writer.WriteLine(info[i].ToString());
        }

        writer.Close();
        writer.Dispose();
    }

    protected void DeleteFile(string path, string name)
    {
        File.Delete(path + "//" + name);
    }

    /// <summary>
    /// The index argument is ignored; the whole file is always read.
    /// </summary>
    public virtual void LoadFile(int index = -1)
    {

        m_TopicArray = LoadFile(this.m_FolderFullName, this.m_TopicFileName);
        this.m_TempArray = new ArrayList(m_TopicArray);
    }

    protected ArrayList LoadFile(string path, string name)
    {
        StreamReader sr = null;
        try
        {
            // A missing or unreadable file is logged and treated as an empty list, so a first run
            // starts with no topics.
            sr = File.OpenText(path + "//" + name);
        }
        catch (System.Exception exception)
        {
            Debug.Log(exception.Message);
            return new ArrayList();
        }

        string str;
        ArrayList arrayList = new ArrayList();
        while ((str = sr.ReadLine()) != null)
        {
            // Empty lines and lines of exactly two spaces are skipped; other whitespace-only lines
            // are kept.
            if (str == string.Empty || str == "\n" || str == "  ")
            {
                continue;
            }
            arrayList.Add(str);
        }
        sr.Close();
        sr.Dispose();

        return arrayList;
    }


    /// <summary>
    /// The base returns a new empty list; the subclasses return a copy of m_TopicArray, so callers
    /// cannot change the stored list through it.
    /// </summary>
    virtual public ArrayList topicArray
    {
        get
        {
            return new ArrayList();
        }
    }

    public bool Contains(object topic)
    {
        if (m_TempArray == null)
        {
            return false;
        }
        return m_TempArray.Contains(topic);
    }

    /// <summary>
    /// Repeats of an existing string are ignored; a new line is appended rather than rewriting the
    /// file.
    /// </summary>
    public void addTopic(string str)
    {
        if (Contains(str))
        {
            return;
        }
        m_TempArray.Add(str);
        CreateFile(Application.persistentDataPath, m_TopicFileName, str);
    }

    /// <summary>
    /// Removes the first matching entry, then rewrites the file from m_TempArray, since a single
    /// line cannot be deleted in place.
    /// </summary>
    public void removeTopic(string str)
    {
        if (!Contains(str))
        {
            return;
        }
        m_TempArray.Remove(str);
        CreateFile(Application.persistentDataPath, m_TopicFileName, m_TempArray);
    }

    virtual public int Count()
    {
        if (m_TopicArray == null)
        {
            return 0;
        }
        if (m_TopicArray.Count == 0)
        {
            return 0;
        }
        return m_TopicArray.Count;
    }
}
