using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The site exercises that report to MainControl themselves: 100 m gear shifting
/// (MetersAddAndSubtract), limited-width gates (LimitWideDoor, LimitColission) and continuous
/// discs (ChecksCake), each from the menu.
/// </summary>
public class MetersLimitWideCakeTests
{
	// The gear stick, one step a drag (vertical steps with the clutch held): from neutral 1st is
	// left and up; each shift goes through neutral.
	const string U = "drag Gears 0 30\n", D = "drag Gears 0 -30\n", L = "drag Gears -30 0\n", R = "drag Gears 30 0\n";
	// Clutch down, 1st gear, over the start line.
	const string MetersStart = "drag ClutchDrag 0 -100\n" + L + U + "speed 5\nenter Rold/StartPosition\nexit Rold/StartPosition\n";
	// 2nd, 3rd, 4th, 5th.
	const string UpToFifth = D + D + U + R + U + D + D + U + R + U;
	// 4th, 3rd.
	const string DownToThird = D + L + D + U + U;
	const string MetersEnd = "enter Rold/EndPosition\n";
	const string Gates = "speed 2\nenter LimitWideDoor/DoorCenter3\nexit LimitWideDoor/DoorCenter3\nenter LimitWideDoor/DoorCenter2\nexit LimitWideDoor/DoorCenter2\n";
	const string Discs = "speed 2\nenter Cake01/Pass\nenter Cake02/Pass\nenter Cake03/Pass\nenter Cake04/Pass\nenter Cake05/Pass\n";
	const string Restart = "click button_menu\nclick button_pause_restart\nspeed 0\n";

	static void Passes(string output, string lastCommand)
	{
		Assert.Contains("> " + lastCommand + "\nPass", output);
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void HundredMetresGearedUpStepByStepTo5thThroughTheCockpitAndDownTo2ndPasses()
	{
		string output = SiteTests.Site(5, MetersStart + UpToFifth + DownToThird + D + L + D + MetersEnd);
		Assert.Contains("> drag Gears 0 30\nInput gear 6\nPlayerCar gear 6", output);
		Passes(output, "enter Rold/EndPosition\nLevel Up!");
	}

	[Fact]
	public void LimitedWidthGatesPassedInTheOrder321Passes()
	{
		Passes(SiteTests.Site(6, Gates + "enter LimitWideDoor/DoorCenter1\nexit LimitWideDoor/DoorCenter1\nenter LimitWideDoor/EndArea\n"), "enter LimitWideDoor/EndArea");
	}

	[Fact]
	public void ContinuousDiscsPassedInOrderWithoutTouchingOnePasses()
	{
		Passes(SiteTests.Site(9, Discs + "enter Cake06/Pass\nenter EndArea\n"), "enter EndArea");
	}

	/// <summary>
	/// Each judge's rules end a bad run with the exercise's own code: 100 m (MetersAddAndSubtract)
	/// up one step at a time to 5th, down one at a time, end in 2nd or lower; the gates
	/// (LimitWideDoor) 3, 2, 1, then the end, not around them (LimitColission); the discs
	/// (ChecksCake) untouched, in order and all of them; none of them backwards or stopping.
	/// </summary>
	[Theory]
	[InlineData(5, MetersStart + D + R + U, "Fail 0: Please gear up in sequence.")]
	[InlineData(5, MetersStart + D + D + U + U, "Fail 0: Please gear up in sequence.")]
	[InlineData(5, MetersStart + UpToFifth + D + L + U, "Fail 1: Please gear down in sequence.！")]
	[InlineData(5, MetersStart + UpToFifth + D + L + D + U + R + U, "Fail 1: Please gear down in sequence.！")]
	[InlineData(5, MetersStart + UpToFifth + DownToThird + MetersEnd, "Fail 2: You fail to gear up or down.！")]
	[InlineData(5, MetersStart + D + D + MetersEnd, "Fail 2: You fail to gear up or down.！")]
	[InlineData(5, "speed -1\n", "Fail 3: Do not back up the car.")]
	[InlineData(5, MetersStart + "speed 0\n", "Fail 101: Do not stop the car as it is moving.")]
	[InlineData(6, "speed 2\nenter LimitWideDoor/DoorCenter2\n", "Fail 0: You must pass by the three gates in sequence.")]
	[InlineData(6, "speed 2\nenter LimitWideDoor/DoorCenter3\nexit LimitWideDoor/DoorCenter3\nenter LimitWideDoor/DoorCenter1\n", "Fail 0: You must pass by the three gates in sequence.")]
	[InlineData(6, Gates + "enter LimitWideDoor/EndArea\n", "Fail 0: You must pass by the three gates in sequence.")]
	[InlineData(6, "speed 2\nenter LimitWideDoor/Outside\n", "Fail 0: You must pass by the three gates in sequence.")]
	[InlineData(6, "speed -1\n", "Fail 105: Do not back up the car as it is moving.")]
	[InlineData(6, "speed -0.3\n", "Fail 101: Do not stop the car as it is moving.")]
	[InlineData(9, Discs + "on Cake06 RL\n", "Fail 0: Do not make any wheel roll over a discus.")]
	[InlineData(9, "speed 2\nenter Cake01/Pass\nenter Cake03/Pass\n", "Fail 1: The car must pass by each discus in sequence.")]
	[InlineData(9, Discs + "enter EndArea\n", "Fail 1: The car must pass by each discus in sequence.")]
	[InlineData(9, "speed -1\n", "Fail 2: Do not back up the car.")]
	[InlineData(9, "speed 2\nenter Cake01/Pass\nspeed 0.3\n", "Fail 101: Do not stop the car as it is moving.")]
	public void ABadRunFailsWithTheExercisesCode(int parkingType, string drive, string result)
	{
		string output = SiteTests.Site(parkingType, drive);
		Assert.Contains(result, output);
		Assert.DoesNotContain("\nPass\n", output);
	}

	/// <summary>A restart after a foul at the end judges the next run afresh (GameReStart of each judge).</summary>
	[Theory]
	[InlineData(5, MetersStart + MetersEnd + "exit Rold/EndPosition\n" + Restart + MetersStart + UpToFifth + DownToThird + D + L + D + MetersEnd, "Fail 2")]
	[InlineData(6, Gates + "enter LimitWideDoor/EndArea\nexit LimitWideDoor/EndArea\n" + Restart + Gates + "enter LimitWideDoor/DoorCenter1\nenter LimitWideDoor/EndArea\n", "Fail 0")]
	[InlineData(9, Discs + "enter EndArea\nexit EndArea\n" + Restart + Discs + "enter Cake06/Pass\nenter EndArea\n", "Fail 1")]
	public void ARestartAfterAFoulAtTheEndJudgesTheNextRun(int parkingType, string drive, string foul)
	{
		string output = SiteTests.Site(parkingType, drive);
		int restart = output.IndexOf("> click button_pause_restart", StringComparison.Ordinal);
		Assert.Contains(foul, output.Substring(0, restart));
		Assert.DoesNotContain("Fail", output.Substring(restart));
		Assert.Contains("\nPass\n", output.Substring(restart));
	}

	[Fact]
	public void AnExamPassOfTheDiscsFromTheExamGridIsSavedAndShownOnItsCell()
	{
		HostRun run = new HostRun();
		Directory.CreateDirectory(Path.Combine(run.DataPath, "Players"));
		// Levels 1-8 passed: cells 9 and 10 are the open ones.
		File.WriteAllText(Path.Combine(run.DataPath, "Players", "111111.txt"), "file|111111.txt\nname|Ann\nlevel" + string.Concat(Enumerable.Range(0, 23).Select(i => i < 8 ? "|True" : "|False")) + "\n");
		string output = run.Run("click _Button_Start\nclick m_Button_Exam\nclick _Button_Level9\nclick _Button_Continue\nframes 1\nclick button_explain_continue\n" +
			Discs + "enter Cake06/Pass\nenter EndArea\nclick button_menu\nclick button_pause_main\nclick _Button_Start\nclick m_Button_Exam\nshow");
		Assert.Contains("> enter EndArea\nPass", output);
		Assert.Contains("level" + string.Concat(Enumerable.Range(0, 23).Select(i => i < 9 ? "|True" : "|False")), run.File("Players/111111.txt"));
		string[] cells = output.Substring(output.LastIndexOf("> show", StringComparison.Ordinal)).Split("Container _Cell").Skip(1).ToArray();
		Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 24).Where(i => cells[i].Contains("[SiteList_Exam/Pass]")));
	}
}
