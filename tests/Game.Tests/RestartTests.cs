using Xunit;

/// <summary>
/// The pause menu's Restart: the car goes back to its start once it stands (c), and there the referee
/// (MainControl) and the exercise's judge (c.otherTran) start the new run.
/// </summary>
public class RestartTests
{
	const string Restart = "click button_menu\nclick button_pause_restart\nspeed 0\nframes 2\n";

	/// <summary>Practice > Site or Road > the exercise > Continue, the explanation closed, then the commands.</summary>
	static string Level(string list, int index, string commands)
	{
		return new HostRun().Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_" + list + "\nclick _Button_" + list + index + "\nclick _Button_Continue\nframes 1\n" +
			"click button_explain_continue\n" + commands + "frames 2");
	}

	/// <summary>Each judge: a foul, Restart, a clean drive passes, Restart, and the same foul is reported again.</summary>
	[Theory]
	[InlineData("Site", 0, "speed 2\nspeed 0\n", SiteTests.Through, "Fail 101")]
	[InlineData("Site", 1, "speed 2\nspeed 0\n", SiteTests.Through, "Fail 101")]
	[InlineData("Site", 2, "speed 2\nspeed 0\n", SiteTests.Through, "Fail 101")]
	[InlineData("Site", 4, "speed 2\nspeed 0\n", SiteTests.Through, "Fail 101")]
	[InlineData("Site", 3, "on poqi\nspeed 2\nspeed 0\n", SiteTests.RampStop + "speed 2\nenter StopLine\nenter RampEnd\n", "Fail 1:")]
	[InlineData("Site", 7, SiteTests.SideIn + "enter Parking/LineB\nexit Parking/LineB\n", SiteTests.SideIn + "on Parking/carin\nspeed 0\nspeed 2\nenter Parking/OutPosition\nexit Parking/OutPosition\n", "Fail 109")]
	[InlineData("Road", 5, "enter smallcity\n", "enter EndEare\n", "Fail 102")]
	[InlineData("Road", 9, "enter OverTake TargetCar\n", "place 0 0 30 0\nenter OverTake\n", "Fail 2:")]
	public void AfterAFoulAndARestartACleanDrivePassesAndAFoulIsReportedAgain(string list, int index, string foul, string clean, string fail)
	{
		string output = Level(list, index, foul + Restart + clean + "frames 2\n" + Restart + foul);
		DrivingTests.InOrder(output, fail, "> click button_pause_restart", "\nPass\n", "> click button_pause_restart", fail);
	}

	/// <summary>Restarting while driving: until the car is back, what the judges see belongs to the old run.</summary>
	[Fact]
	public void ARestartWhileDrivingGivesTheNewRunNoFoulOfTheOld()
	{
		string output = Level("Site", 0, "speed 2\nframes 2\nclick button_menu\nclick button_pause_restart\nframes 2\nspeed 0\nframes 2\n" + SiteTests.Through);
		DrivingTests.InOrder(output, "> speed 0", "> enter PassPoint2", "\nPass\n");
		Assert.DoesNotContain("Fail", output);
	}
}
