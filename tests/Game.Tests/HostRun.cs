using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the start (host) as its own process on a list of commands, in a data folder of its own,
/// and gives back what it printed.
/// </summary>
public class HostRun
{
	public readonly string DataPath;
	public readonly string Language;
	/// <summary>More environment variables for the run, such as http_proxy.</summary>
	public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();

	public HostRun(string language = "en_US.UTF-8")
	{
		DataPath = Path.Combine(Path.GetTempPath(), "driving-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataPath);
		Language = language;
	}

	public static string Root
	{
		get
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "Scenes"))) return d.FullName;
			throw new DirectoryNotFoundException("no project root above " + AppContext.BaseDirectory);
		}
	}

	/// <summary>The commands, one a line, then quit, from the menu.</summary>
	public string Run(string commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		info.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataPath;
		info.Environment["GAME_ROOT"] = Root;
		info.Environment["LANG"] = Language;
		foreach (KeyValuePair<string, string> v in Environment) info.Environment[v.Key] = v.Value;
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(string.Join("\n", commands.Split('\n').Select(l => l.Trim())) + "\nquit\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			string errors = p.StandardError.ReadToEnd();
			p.WaitForExit();
			return output + errors;
		}
	}

	public string File(string relative) { return System.IO.File.ReadAllText(Path.Combine(DataPath, relative)); }
}
