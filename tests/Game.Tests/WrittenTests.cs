/*
 * Drives the written test scene from the menu with HostRun scripts and checks what each show
 * printed, as split out by Shows. Written is the menu path the tests share, and AnswerA builds
 * runs of answers for the exam test. Tests that reuse one HostRun for a second Run check what the
 * first run saved: TopicError14.txt, TopicFav14.txt and the player's profile.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The written test scene, reached from the menu: practice, mistakes, favourites, the popup, self-test and exam.</summary>
public class WrittenTests
{
	const string Written = "click _Button_Start\nclick m_Button_Pratice\nclick _Button_Written\n";

	/// <summary>What each `show` printed.</summary>
	static string[] Shows(string output)
	{
		// Each show is echoed as "> show" before its print. Splitting there, skipping what came
		// before and cutting each piece at the next echoed "\n> " command leaves only that show's
		// print, in order.
		return output.Split("> show\n").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
	}

	/// <summary>Answers the first questions A, going on with the not-done button.</summary>
	static string AnswerA(int questions)
	{
		// AnswerA(2) gives "click 3-Button_A\nclick _Button_NotDone\n" twice: answer A, then move
		// on.
		return string.Concat(Enumerable.Repeat("click 3-Button_A\nclick _Button_NotDone\n", questions));
	}

	[Fact]
	public void PractisingInSequenceGradesExplainsAndSwipesThroughTheStillAndAnimatedImages()
	{
		string output = new HostRun().Run(Written + "click _Button_Sequence\nframes 1\nclick 3-Button_B\nshow\nclick _Button_Explain\nshow\n"
			+ "swipe -300 0\nframes 20\nclick 3-Button_A\nclick 3-Button_C\nclick _Button_Explain\nshow\nswipe -300 0\nframes 20\nshow\n"
			+ "swipe -300 0\nframes 20\nshow\nframes 10\nshow\nswipe 300 0\nframes 20\nshow\nclick _Button_Return\nframes 1\nshow");
		// A swipe of -300 with 20 frames moves to the next question, and +300 moves back. After
		// Question 2, the third question is the still image and the fourth shows frame f0, then f1
		// ten frames later. The swipe back lands on Question 3.
		string[] shows = Shows(output);
		// Answering B on Question 1 is graded at once as wrong, with A named as the right answer.
		Assert.Contains("4-Label_R \"Error;The right answer is:A\"", shows[0]);
		Assert.Contains("11-Image - Adjust [Written/witten_error]", shows[0]);
		Assert.Contains("2-Label - Topic \"Explanation 1\"", shows[1]);
		Assert.Contains("2-Label - Topic \"Question 2\"", shows[2]);
		Assert.Contains("11-Image - Adjust [Written/witten_right]", shows[2]);
		Assert.Contains("11-Image - Topic [still]", shows[3]);
		Assert.Contains("11-Image - Topic [f0]", shows[4]);
		Assert.Contains("11-Image - Topic [f1]", shows[5]);
		Assert.Contains("2-Label - Topic \"Question 3\"", shows[6]);
		Assert.Contains("Container main_container", shows[7]);
		Assert.DoesNotContain("Error: ", output);
	}

	[Fact]
	public void AChapterHoldsItsOwnQuestionsAndRandomPracticeShufflesTheBank()
	{
		string output = new HostRun("zh_CN.UTF-8").Run(Written + "click _Button_Chapter\nclick _Button_Chapter2\nframes 1\nshow\n"
			+ "click _Button_Return\nframes 1\n" + Written + "click _Button_Random\nframes 1\nshow\nswipe -300 0\nframes 20\nshow");
		string[] shows = Shows(output);
		Assert.Contains("2-Label - Topic \"Question 101\"", shows[0]);
		// This fails only when the shuffled order starts with Questions 1 and 2. The No. label
		// still counts positions, so the second question shown is "2.".
		Assert.False(shows[1].Contains("Topic \"Question 1\"") && shows[2].Contains("Topic \"Question 2\""));
		Assert.Contains("1-Label - No. \"2.\"", shows[2]);
	}

	[Fact]
	public void AWrongAnswerGoesToTheMistakesWhichARightAnswerThereRemoves()
	{
		HostRun run = new HostRun();
		run.Run(Written + "click _Button_Sequence\nframes 1\nclick 3-Button_B");
		// One wrong answer is saved to the mistakes file as its full record.
		Assert.StartsWith("1|Question 1|", run.File("TopicError14.txt"));
		string output = run.Run(Written + "show\nclick m_Button_Error\nframes 1\nclick 3-Button_A\nshow\nclick _Button_Return\nframes 1\n" + Written + "show");
		string[] shows = Shows(output);
		// The mistakes button is orange while that file holds a question. Answering it right in
		// the mistakes review empties the file, and the button shows as disabled on the next
		// visit.
		Assert.Contains("m_Button_Error [WriteList/written_bt_3_orange]", shows[0]);
		Assert.Contains("2-Label - Topic \"Question 1\"", shows[1]);
		Assert.Contains("11-Image - Adjust [Written/witten_right]", shows[1]);
		Assert.Contains("m_Button_Error [WriteList/written_bt_3_disable]", shows[2]);
		Assert.Equal("", run.File("TopicError14.txt"));
	}

	[Fact]
	public void FavouritesAreMarkedUnmarkedAndReviewed()
	{
		HostRun run = new HostRun();
		string output = run.Run(Written + "click _Button_Sequence\nframes 1\nclick _Button_Fav\nswipe -300 0\nframes 20\nclick _Button_Fav\nshow\nclick _Button_Fav\nshow\n"
			+ "click _Button_Return\nframes 1\n" + Written + "click m_Button_Fav\nframes 1\nshow");
		string[] shows = Shows(output);
		// Questions 1 and 2 are marked, then a second click unmarks Question 2. refav_blue is the
		// marked icon and fav_orange the unmarked one, so only Question 1's record stays in the
		// file.
		Assert.Contains("_Button_Fav [Written/button_refav_blue]", shows[0]);
		Assert.Contains("_Button_Fav [Written/button_fav_orange]", shows[1]);
		Assert.Contains("2-Label - Topic \"Question 1\"", shows[2]);
		Assert.Contains("_Button_Fav [Written/button_refav_blue]", shows[2]);
		Assert.StartsWith("1|Question 1|", run.File("TopicFav14.txt"));
		Assert.Single(run.File("TopicFav14.txt").Trim().Split('\n'));
	}

	[Fact]
	public void ThePopupCountsRightAndWrongAndItsSliderJumpsToAQuestion()
	{
		string output = new HostRun().Run(Written + "click _Button_Sequence\nframes 1\nclick 3-Button_B\nclick _Button_Menu\nslide _HorizontalSlider 5\nclick _Button_Sure\n"
			+ "click 3-Button_A\nclick _Button_Menu\nshow\nslide _HorizontalSlider 50\nclick _Button_Sure\nshow\nclick _Button_Menu\nslide _HorizontalSlider 0\nclick _Button_Sure\nshow\n"
			+ "click _Button_Menu\nslide _HorizontalSlider 4\nclick _Button_Sure\nframes 1\nclick _Button_Menu\nslide _HorizontalSlider 6\nclick _Button_Sure\nframes 1\nshow");
		string[] shows = Shows(output);
		// After one wrong and one right answer, the popup counts 1 and 1, or 50%, and the slider
		// label reads 5/100 where the last jump left it. Sure jumps to the slider's question and
		// closes the popup; a slider value of 0 lands on No. 1.
		Assert.Contains("_Lable_Right \"1\"", shows[0]);
		Assert.Contains("_Lable_Error \"1\"", shows[0]);
		Assert.Contains("_Lable_Per \"50%\"", shows[0]);
		Assert.Contains("intHorizontalSlider1 \"5/100\"", shows[0]);
		Assert.Contains("1-Label - No. \"50.\"", shows[1]);
		Assert.DoesNotContain("container_popup", shows[1]);
		Assert.Contains("1-Label - No. \"1.\"", shows[2]);
		// from one animated question to another: its own frames
		Assert.Contains("11-Image - Topic [g0]", shows[3]);
	}

	[Fact]
	public void TheSelfTestHasAnAnswerSheetAndSubmitsItselfWhenTheClockRunsOut()
	{
		string output = new HostRun().Run(Written + "click _Button_Self\nframes 1\nshow\nclick 3-Button_A\nclick _Button_NotDone\nclick _Button_Menu\nclick _Button_List\nshow\n"
			+ "click _Button_Right\nclick cell0\nshow\nwait 2699\nshow\nwait 2\nclick _Button_Menu\nclick _Button_List\nframes 20\nshow\n"
			+ "click _Button_Return\nclick _Button_Explain\nshow");
		string[] shows = Shows(output);
		// Before submitting, the clock shows in blue and the sheet has no Explain button.
		Assert.Contains("_Image_MinuteUnit [Number/NumberBlue/numberblue5]", shows[0]);
		Assert.DoesNotContain("_Button_Explain", shows[0]);
		Assert.Contains("cell0 [Common/button_box_orange]\n  Container container6\n  Image iGUIImage0 [Number/NumberBlue/numberblue1]\n  Image image3 [Written/table_over]", shows[1]);
		Assert.Contains("1-Label - No. \"9.\"", shows[2]);
		// After wait 2699 the unit digits read 1 and 0 in orange. Wait 2 then runs the clock out,
		// so the sheet is submitted with no Sumbit click: score 1, the answered cell drawn
		// table_right, and no pass image.
		Assert.Contains("_Image_SecondUnit [Number/NumberOrange/numberorange1]", shows[3]);
		Assert.Contains("_Image_MinuteUnit [Number/NumberOrange/numberorange0]", shows[3]);
		Assert.Contains("image3 [Written/table_right]", shows[4]);
		Assert.Contains("_Image_Score_2 [Number/NumberBlue/numberblue1]", shows[4]);
		Assert.DoesNotContain("_Image_Pass", shows[4]);
		Assert.Contains("WeiBo: Umeng test score 1", output);
		// after submitting, Explain shows the explanation
		Assert.Contains("2-Label - Topic \"Explanation", shows[5]);
	}

	[Fact]
	public void AFailedExamsScoreAndAPassAreSavedToThePlayerAndShownOnTheGridAndThePlayerScreen()
	{
		HostRun run = new HostRun();
		Directory.CreateDirectory(Path.Combine(run.DataPath, "Players"));
		File.WriteAllText(Path.Combine(run.DataPath, "Players", "111111.txt"), "file|111111.txt\nname|Ann\n");
		const string Exam = "click _Button_Start\nclick m_Button_Exam\nclick _Button_Level0\nframes 1\n";
		// Eighty-five answers of A, submitted from the menu, give a score that is saved as
		// written_score and shown on the player screen as two orange digits.
		string failed = run.Run(Exam + AnswerA(85) + "click _Button_Menu\nclick _Button_Sumbit\nframes 200\nclick _Button_Return\nclick _Button_Return\nframes 1\n"
			+ "click _Button_Start\nclick m_Button_Exam\nclick m_PlayerInfo_Button_Head\nshow");
		// 85, or 84 when the one question whose answer is not A was among them
		string score = Regex.Match(failed, "Umeng test score (8[45])").Groups[1].Value;
		Assert.Contains("_Image_Written0 [Number/NumberOrange/numberorange8]\n  Image _Image_Written1 [Number/NumberOrange/numberorange" + score.Substring(1) + "]", failed);
		Assert.Contains("written_score|" + score + "\n", run.File("Players/111111.txt"));
		// A second exam with all 100 answered A scores 99 and saves pass_written|True. The result
		// screen, the grid's cell 0 and the player screen all show the pass.
		string output = run.Run(Exam + AnswerA(100) + "click _Button_Menu\nclick _Button_Sumbit\nframes 200\nshow\n"
			+ "click _Button_Return\nclick _Button_Return\nframes 1\nclick _Button_Start\nclick m_Button_Exam\nshow\nclick m_PlayerInfo_Button_Head\nshow");
		string[] shows = Shows(output);
		Assert.Contains("WeiBo: Umeng test score 99", output);
		Assert.Contains("_Image_Score_1 [Number/NumberBlue/numberblue9]", shows[0]);
		Assert.Contains("_Image_Pass [SiteList_Exam/Pass]", shows[0]);
		Assert.Contains("_Image_Number0 [PlayerInfo/written]\n  Image _Image_State [SiteList_Exam/Pass]", shows[1]);
		Assert.Contains("_Image_Written0 [PlayerInfo/playerInfo_written_Pass]", shows[2]);
		Assert.Contains("pass_written|True\n", run.File("Players/111111.txt"));
		Assert.Contains("written_score|99\n", run.File("Players/111111.txt"));
		Assert.DoesNotContain("Error: ", output);
	}
}
