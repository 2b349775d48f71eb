/*
 * Downloads a config.ini list from a fixed web address into the persistent data folder when a GUI
 * button is pressed, then fetches each listed file into that same folder. Start must run before
 * the button is used, since it sets the folder, list name and address that the coroutines read.
 * loadBundleIni writes the list to disk and reads it back through LoadFile, and each line starts a
 * downLoadInfoFile coroutine, which saves the file only if isInsideBase places its path under the
 * base folder.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class DownLoadFile : MonoBehaviour {

	// Use this for initialization
	string iniFilepath;
	string iniFileName;
	string infoFilePath;
	string webUrl;
	void Start () {
		iniFilepath = Application.persistentDataPath;
		iniFileName = "config.ini";
		infoFilePath = Application.persistentDataPath + "//resources//";
		webUrl = "http://www.schoolfinder.example/FindSchool";
	}

	public void OnGUI()
	{
		if(GUILayout.Button("下载"))
		{
			StartCoroutine(loadBundleIni());
		}
	}

	void createPath(string sPath)
	{
		DirectoryInfo dir = new DirectoryInfo(sPath);
		if(dir.Exists == false)
			Directory.CreateDirectory(sPath);
	}
	
	/// <summary>
	/// Creates or overwrites the file at path with info as text.
	/// </summary>
	void createFile(string path,string info)
	{
		StreamWriter sw;
		FileInfo file = new FileInfo(path);
		sw = file.CreateText();
		sw.Write (info);
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Saves the list as config.ini and reads it back. Each line is a file name, and every file is
	/// fetched in its own coroutine. A failed request keeps the saved list and files.
	/// </summary>
	IEnumerator loadBundleIni()
	{
		string url = webUrl + "/" + iniFileName;
		Debug.Log("url = "+url);
		WWW request = new WWW(url);
		yield return request;
		if(request.error != null)
			yield break;
		string text = request.text;
		Debug.Log(text);
		Debug.Log(iniFilepath);
		createFile(iniFilepath+"//"+iniFileName,text);
		createPath(infoFilePath);
		ArrayList array= LoadFile(iniFilepath,iniFileName);
		for(int i=0;i<array.Count;i++)
		{
			StartCoroutine(downLoadInfoFile(array[i].ToString()));
		}
	}

	IEnumerator downLoadInfoFile(string fileName)
	{
		Debug.Log("fileName = " + fileName);
		// A name such as ../x that resolves outside the persistent folder is skipped before any
		// request is made.
		if(!isInsideBase(iniFilepath, fileName))
		{
			Debug.Log("skip fileName = " + fileName);
			yield break;
		}
		WWW request = new WWW(webUrl + "/" + fileName);
		yield return request;
		if(request.error != null)
			yield break;
		createFile(iniFilepath+"//"+fileName,request.text);
	}

	private bool isInsideBase(string basePath, string fileName)
	{
		try{
			// An empty base falls back to the working directory, and trailing separators are
			// trimmed before one is added, so a sibling such as /dataX does not pass a StartsWith
			// check against /data.
			string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(Path.Combine(root, fileName));
			return full.StartsWith(root, System.StringComparison.Ordinal);
		}catch(System.Exception e){
			Debug.Log(e.Message);
			return false;
		}
	}

	/// <summary>
	/// Returns every line in order, empty lines included, or null when the file cannot be opened.
	/// </summary>
	ArrayList LoadFile(string path, string name)
	{
		StreamReader sr = null;
		try{
			sr = File.OpenText(path+"//"+name);
		}catch(System.Exception e){
			Debug.Log(e.Message);
			return null;
		}
		string line;
		ArrayList reArray = new ArrayList();
		while ((line = sr.ReadLine()) != null) 
		{
			reArray.Add(line);
		}
		sr.Close();
		sr.Dispose();
		return reArray;
	}
}
