/*
 * Drives the menu scene with HostRun command scripts and checks the printed scene dumps and the
 * files written under the run's DataPath. Profile seeds player files before a run. Screens reduces
 * the output to the screen each show found, so most tests compare one expected path of screens.
 * Several tests call Run twice on one HostRun, so the second run starts from what the first saved
 * in GameSave.txt and in the profiles.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The menu scene: its screens, switched by ProcessControl, and what each one saves and shows.</summary>
public class MenuTests
{
	/// <summary>
	/// Twenty False flags to append after a few explicit ones, so "level|True|True|True" + NoPasses
	/// is a level line of 23 flags.
	/// </summary>
	const string NoPasses = "|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False|False";

	/// <summary>A profile file in the run's Players folder.</summary>
	internal static void Profile(HostRun run, string file, string lines)
	{
		// CreateDirectory leaves an existing folder alone, so Profile can be called again for the
		// same run to overwrite a profile, as TheModeMenuFollowsTheCard does.
		Directory.CreateDirectory(Path.Combine(run.DataPath, "Players"));
		// The file starts with its own name as a file| line, and each ';' becomes a line break:
		// Profile(run, "111111.txt", "name|Ann;sex|0") writes
		// "file|111111.txt\nname|Ann\nsex|0\n". A value therefore cannot hold ';'.
		File.WriteAllText(Path.Combine(run.DataPath, "Players", file), "file|" + file + "\n" + lines.Replace(";", "\n") + "\n");
	}

	/// <summary>The screen each `show` found: its first container named *_container.</summary>
	static string[] Screens(string output)
	{
		// Skip(1) drops the text before the first dump. Each later chunk gives the first
		// *_container name in it, or "" when none appears.
		return output.Split("scene MainScene").Skip(1).Select(s => Regex.Match(s, @"Container (\w+_container)").Groups[1].Value).ToArray();
	}

	[Fact]
	public void TheTitleLightsMoveAndStartAndOptionsOpenTheirScreensAndReturnComesBack()
	{
		string output = new HostRun().Run("frames 2\nshow\nframes 5\nshow\nclick _Button_Options\nshow\nclick _Button_Return\nshow\nclick _Button_Start\nshow\nclick m_Button_Return\nshow");
		// The first show comes after 2 frames and the second after 7, so unequal rot= values mean
		// the light turned.
		string[] turns = Regex.Matches(output, @"_Image_Light0 \S+ rot=(\S+)").Select(m => m.Groups[1].Value).ToArray();
		Assert.NotEqual(turns[0], turns[1]);
		Assert.Equal(new[] { "main_container", "main_container", "options_container", "main_container", "mode_container", "main_container" }, Screens(output));
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void EachOptionIsSavedAndAppliedToTheButtonsAndTheMusicAndKeptAtTheNextStart()
	{
		HostRun run = new HostRun();
		string output = run.Run("click _Button_Options\nclick _Button_Sound\nclick _Button_Music\nclick _Button_Control\nshow");
		// The three option clicks leave the first three lines False, False, True. The fourth line,
		// read by other tests as the current player's file, stays empty.
		Assert.Equal("False\nFalse\nTrue\n\n", run.File("GameSave.txt"));
		Assert.Contains("_Image_Default (muted)", output);
		Assert.Contains("_Button_Return [Common/return_orange] (muted)", output);
		Assert.Contains("_Button_Control [TeachButton/teach_button_04]", output);
		// This second Run starts the game afresh, so the muted image and the off switches can only
		// come from GameSave.txt.
		output = run.Run("show\nclick _Button_Options\nshow");
		Assert.Contains("_Image_Default (muted)", output);
		Assert.Contains("_Button_Sound [Options/choise_off]", output);
		Assert.Contains("_Button_Music [Options/choise_off]", output);
	}

	[Fact]
	public void WeiboSharesFromTheTitleAndThePlayerScreenInLanguage0Only()
	{
		// With this locale, the title's Sina button and the player screen's Tencent button share
		// at level -1. A HostRun without the locale reports the Sina click as not taken.
		HostRun run = new HostRun("zh_CN.UTF-8");
		Profile(run, "111111.txt", "name|Ann;image|PlayerInfo/players/player12;sex|0");
		string output = run.Run("click _Button_Sina\nclick _Button_Start\nclick m_PlayerInfo_Button_Head\nclick _Button_Tencent");
		Assert.Contains("WeiBo: share to Sina Weibo, level -1", output);
		Assert.Contains("WeiBo: share to Tencent Weibo, level -1", output);
		Assert.Contains("_Button_Sina takes no click", new HostRun().Run("click _Button_Sina"));
	}

	[Fact]
	public void CreatingAPlayerNeedsANameOfTwoCharactersThenSavesItAndShowsThePlayerScreen()
	{
		HostRun run = new HostRun();
		// A one-letter name keeps Sure disabled and the create screen open. "Ann" with picture 12
		// and Girl is accepted and opens the player screen.
		string output = run.Run("click _Button_Start\nclick m_Button_Exam\nshow\nclick _Button_OK\ntype _TextField_Name A\nclick _Button_12\nclick _Button_Sure\nshow\n"
			+ "type _TextField_Name Ann\nclick _Button_Girl\nclick _Button_Sure\nshow\nclick _Button_Return\nshow");
		// The first show, right after Exam with no player, still finds mode_container first, while
		// its dump holds the _Button_OK prompt.
		Assert.Equal(new[] { "mode_container", "create_container", "playerInfo_container", "mode_container" }, Screens(output));
		Assert.Contains("Button _Button_OK", output.Split("scene MainScene")[1]);
		Assert.Contains("_Button_Sure [Common/sure_disable]", output.Split("scene MainScene")[2]);
		string file = run.File("GameSave.txt").Split('\n')[3];
		Assert.Contains("name|Ann\n", run.File("Players/" + file));
		Assert.Contains("image|PlayerInfo/players/player12\n", run.File("Players/" + file));
		string info = output.Split("scene MainScene")[3];
		Assert.Contains("m_Image_Head [PlayerInfo/players/player12]", info);
		Assert.Contains("m_Label_Name \"Ann\"", info);
		Assert.Contains("_Lable_Sex \"Female\"", info);
		Assert.Contains("_Image_Written0 [Number/NumberOrange/numberorange0]", info);
	}

	[Fact]
	public void TheCurrentPlayerChosenInThePopupIsSavedAndShownAfterARestart()
	{
		HostRun run = new HostRun();
		Profile(run, "111111.txt", "name|Ann;image|PlayerInfo/players/player12;sex|0");
		// Bob's written_score 85 shows as the digits 8 and 5, and sex|1 shows as "Male" where
		// Ann's sex|0 shows as "Female". Three True flags in his level line show as the count 3.
		Profile(run, "222222.txt", "name|Bob;image|PlayerInfo/players/player01;sex|1;written_score|85;level|True|True|True" + NoPasses);
		// The fourth line makes Ann the current player when the run starts; choosing Bob with Sure
		// rewrites it.
		File.WriteAllText(Path.Combine(run.DataPath, "GameSave.txt"), "True\nTrue\nFalse\n111111.txt\n");
		// Ann is first or second as the folder lists the files: one of the two arrows takes the click
		// and slides to Bob, and the other is ignored while the carousel moves.
		string output = run.Run("click _Button_Start\nclick m_PlayerInfo_Button_Head\nclick _Button_Change\nclick button_next\nclick button_prev\nframes 40\nclick _Button_Sure\nshow\n"
			+ "click _Button_Change\nclick _Button_CreateNew\nshow\nclick _Button_Return\nshow");
		Assert.Equal(new[] { "playerInfo_container", "create_container", "playerInfo_container" }, Screens(output));
		Assert.Equal("222222.txt", run.File("GameSave.txt").Split('\n')[3]);
		Assert.Contains("m_Label_Name \"Bob\"", output);
		Assert.Contains("_Lable_Sex \"Male\"", output);
		Assert.Contains("_Image_Written0 [Number/NumberOrange/numberorange8]", output);
		Assert.Contains("_Image_Written1 [Number/NumberOrange/numberorange5]", output);
		Assert.Contains("_Image_Level0 [Number/NumberOrange/numberorange3]", output);
		Assert.Contains("m_PlayerInfo_Lable_Name \"Bob\"", run.Run("click _Button_Start\nshow"));
	}

	[Fact]
	public void TheModeMenuFollowsTheCard()
	{
		HostRun run = new HostRun();
		// No GameSave.txt is seeded, yet the mode screen follows this only profile: card|1 draws
		// the exam button as exam_orange and card|2 as recover_orange.
		Profile(run, "111111.txt", "name|Ann;card|1");
		string output = run.Run("click _Button_Start\nshow");
		Assert.Contains("m_Button_Exam [ModeScene/exam_orange]", output);
		Profile(run, "111111.txt", "name|Ann;card|2");
		output = run.Run("click _Button_Start\nshow\nclick m_Button_Road\nshow");
		Assert.Contains("m_Button_Exam [ModeScene/recover_orange]", output);
		Assert.Equal(new[] { "mode_container", "mode_container" }, Screens(output));
	}

	[Fact]
	public void PracticeListsOpenTheExplanationOfTheirItemWhichLoadsItsLevelOrDemo()
	{
		string output = new HostRun("zh_CN.UTF-8").Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_Written\nclick _Button_Chapter\nshow\n"
			+ "click _Button_Return\nshow\nclick _Button_Return\nclick _Button_Site\nclick _Button_Site3\nshow\nclick _Button_Return\nshow\n"
			+ "click _Button_Site3\nclick _Button_Continue\nshow\nload MainScene\nclick _Button_Start\nclick m_Button_Pratice\nclick _Button_Road\nclick _Button_Road9\nshow\n"
			+ "click _Button_Return\nshow\nclick _Button_Return\nshow\nclick _Button_Return\nshow\nclick m_Button_Pratice\nclick _Button_Road\nclick _Button_Road9\nclick _Button_Lession\nshow");
		// Continue from the site explanation loads Site_RampStart, and Lession from the road
		// explanation loads RoadDemo_Overtake. Chunks that name no container give "" and are
		// dropped.
		Assert.Equal(new[] { "chapter_container", "written_container", "explain_container", "sites_container", "explain_container", "road_container", "subject_container", "mode_container" },
			Screens(output).Where(s => s != "").ToArray());
		Assert.Contains("_Label_Text0 \"Slope way starting & parking\"", output);
		Assert.Contains("_Label_Text6 \"1.\tDrive the car in the first gear.", output);
		Assert.Contains("_Label_Text0 \"Overtaking\"", output);
		Assert.Contains("scene Site_RampStart", output);
		Assert.Contains("scene RoadDemo_Overtake", output);
		Assert.DoesNotContain("takes no click", output);
	}

	[Fact]
	public void TheExamGridShowsPassedOpenAndLockedLevelsFromTheSavedPasses()
	{
		HostRun run = new HostRun();
		// pass_written|True marks cell 0, and the flags True, False, True mark cells 1 to 3, so
		// cell i from 1 on follows flag i − 1.
		Profile(run, "111111.txt", "name|Ann;pass_written|True;level|True|False|True" + NoPasses);
		string output = run.Run("click _Button_Start\nclick m_Button_Exam\nshow\nclick m_PlayerInfo_Button_Head\nshow\nclick _Button_Return\nshow\nclick m_PlayerInfo_Button_Head\nclick _Button_Exam\nclick _Button_Level2\nshow\nclick _Button_Return\nclick _Button_Return\nshow");
		string grid = output.Split("scene MainScene")[1];
		string[] cells = grid.Split("Container _Cell").Skip(1).ToArray();
		Assert.Contains("[SiteList_Exam/Pass]", cells[0]);
		Assert.Contains("[SiteList_Exam/Pass]", cells[1]);
		// Cells 2 and 4 carry no state image, while cell 5 is drawn off and cell 23 disabled: the
		// open and locked cases.
		Assert.DoesNotContain("_Image_State", cells[2]);
		Assert.Contains("[SiteList_Exam/Pass]", cells[3]);
		Assert.DoesNotContain("_Image_State", cells[4]);
		Assert.Contains("(off)", cells[5]);
		Assert.Contains("[SiteList_Exam/Disable]", cells[23]);
		Assert.Contains("_Image_Written0 [PlayerInfo/playerInfo_written_Pass]", output);
		Assert.Contains("_Label_Text0 \"Curve driving (S bend):\"", output);
		Assert.Equal(new[] { "exam_container", "playerInfo_container", "exam_container", "explain_container", "mode_container" }, Screens(output));
	}
}
