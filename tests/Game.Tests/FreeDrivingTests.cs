/*
 * Enters the free-driving scenes from the menu and checks that throttle and a drive give inputs
 * with no judge result, then checks the car selection and the card gate on road driving.
 */
using Xunit;

/// <summary>Driving with no judge: free practice with the car selection, and free road driving for a player whose card is 1.</summary>
public class FreeDrivingTests
{
	// Throttle and a drive.
	const string Drive = "touch ThrottlePadel down\nspeed 5\nframes 50";

	/// <summary>
	/// Shared check: the throttle input comes before the drive's commands, and no Fail, Pass or
	/// Error appears anywhere in the output.
	/// </summary>
	static void DrivesFreely(string output)
	{
		DrivingTests.InOrder(output, "Input throttle 1", "> speed 5", "> frames 50");
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("Pass", output);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void FreePracticeFromThePracticeListDrivesWithNoJudge()
	{
		string output = new HostRun().Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_FreePractice\nframes 1\nshow\n" + Drive);
		Assert.Contains("scene FreePractice", output);
		DrivesFreely(output);
	}

	[Fact]
	public void TheCarSelectionButtonsStepBackAndOnThroughTheCarsOfThePlayerCar()
	{
		string output = new HostRun().Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_FreePractice\nframes 1\ntouch nextCar up\ntouch lostCar up\ntouch lostCar up\ntouch PlayerCar/choiseCar/car2 up");
		// Stepping back from car0 goes to car2, so the selection wraps round.
		DrivingTests.InOrder(output, "Car car0", "> touch nextCar up", "Car car1", "> touch lostCar up", "Car car0", "> touch lostCar up", "Car car2");
		// Every touched name exists, so the host prints no "? " miss.
		Assert.DoesNotContain("? ", output);
	}

	[Fact]
	public void FreeRoadDrivingOpensFromTheModeMenuOnlyForACardOf1()
	{
		HostRun run = new HostRun();
		MenuTests.Profile(run, "111111.txt", "name|Ann;card|1");
		string output = run.Run("click _Button_Start\nclick m_Button_Road\nframes 1\nshow\n" + Drive);
		Assert.Contains("scene LevelScene", output);
		DrivesFreely(output);
		// Same data folder with card 0: Road leaves the mode menu showing on MainScene instead of
		// loading LevelScene.
		MenuTests.Profile(run, "111111.txt", "name|Ann;card|0");
		Assert.Contains("scene MainScene\n  Image _Image_Default\n  Container mode_container", run.Run("click _Button_Start\nclick m_Button_Road\nshow"));
	}
}
