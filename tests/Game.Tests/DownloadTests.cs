/*
 * Checks the download button against a local site: the list and its files are saved, a list entry
 * that climbs out of the data folder is skipped, and saved copies stay when the site later lacks a
 * file or the list.
 */
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

public class DownloadTests
{
	[Fact]
	public void TheDownloadButtonSavesTheListAndItsFilesSkipsANameOutsideTheDataFolderAndKeepsWhatFailsToDownload()
	{
		HostRun run = new HostRun();
		// The data folder's own name plus -x, so "../" plus this name from inside the data folder
		// points at a sibling folder.
		string outside = Path.GetFileName(run.DataPath) + "-x";
		string site = run.DataPath + "-site";
		Directory.CreateDirectory(Path.Combine(site, "FindSchool"));
		File.WriteAllText(Path.Combine(site, "FindSchool", "config.ini"), "a.txt\nb.txt\n../" + outside + "\n");
		File.WriteAllText(Path.Combine(site, "FindSchool", "a.txt"), "first");
		File.WriteAllText(Path.Combine(site, "FindSchool", "b.txt"), "second");
		using (WebApplication server = SchoolFinder.Start(site, 0))
		{
			run.Environment["http_proxy"] = server.Urls.First();
			string output = run.Run("gui 下载\nwait 5");
			Assert.Contains("skip fileName = ../" + outside, output);
			Assert.DoesNotContain("Error", output);
			// a file, then the list, that the server no longer has: the saved copies stay
			File.Delete(Path.Combine(site, "FindSchool", "a.txt"));
			run.Run("gui 下载\nwait 5");
			File.Delete(Path.Combine(site, "FindSchool", "config.ini"));
			run.Run("gui 下载\nwait 5");
		}
		Assert.StartsWith("a.txt\nb.txt\n", run.File("config.ini"));
		Assert.Equal("first", run.File("a.txt"));
		Assert.Equal("second", run.File("b.txt"));
		// Nothing was written at the sibling path that the skipped entry named.
		Assert.False(File.Exists(Path.Combine(run.DataPath, "..", outside)));
	}
}
