using System.Linq;
using Xunit;

/// <summary>
/// The site exercises judged through the route guidance (CubeMark) and side parking, each chosen in
/// the menu (Practice > Site > exercise > Continue) and driven by the host's physics commands.
/// </summary>
public class SiteTests
{
	internal const string Through = "speed 2\nenter PassPoint1\nenter PassPoint2\n";
	internal const string RampStop = "on poqi\nspeed 2\non poqi_target1\nspeed 0\n";
	internal const string SideIn = "speed 2\nenter Parking/OutPosition\nspeed 0\nspeed -2\nexit Parking/OutPosition\n";

	/// <summary>Mode > Practice > Site > the exercise (ParkingType) > Continue, the explanation closed, then the commands.</summary>
	internal static string Site(int index, string drive)
	{
		return new HostRun().Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_Site\nclick _Button_Site" + index + "\nclick _Button_Continue\nframes 1\n" +
			"click button_explain_continue\n" + drive + "frames 2");
	}

	[Theory]
	[InlineData(0, Through)]
	[InlineData(1, Through)]
	[InlineData(2, Through)]
	[InlineData(3, RampStop + "speed 2\nenter StopLine\nenter RampEnd\n")]
	[InlineData(4, Through)]
	[InlineData(4, "speed 2\non Ende3 RL\non UnilateralLeft03 FL\non Ende4 RR\non UnilateralRith04 RR\nenter PassPoint1\nenter PassPoint2\n")]
	[InlineData(7, SideIn + "on Parking/carin\nspeed 0\nspeed 2\nenter Parking/OutPosition\n")]
	public void AnExerciseDrivenByItsRulesPasses(int site, string drive)
	{
		string output = Site(site, drive);
		Assert.Contains("\nPass\n", output);
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("Error", output);
	}

	/// <summary>Each foul ends the run with its own code and message (the first report counts).</summary>
	[Theory]
	[InlineData(0, "speed 2\nspeed 0\n", "Fail 101: Do not stop the car as it is moving.")]
	[InlineData(0, "speed 2\nhit huatai0\n", "Fail 102: The car collides with something.")]
	[InlineData(1, "speed 2\nspeed -1\n", "Fail 105: Do not back up the car as it is moving.")]
	[InlineData(2, "speed 2\nenter RoughRoof\n", "Fail 104: The car fluctuates excessively. Please drive it stably.")]
	[InlineData(3, RampStop + "speed -1\n", "Fail 105: Do not back up the car as it is moving.")]
	[InlineData(3, "on poqi\nspeed 2\nspeed 0\n", "Fail 1: The car is not parked as per requirements.")]
	[InlineData(3, "on poqi\nspeed 2\non poqi_target1 FL FR RL\nspeed 0\n", "Fail 1: The car is not parked as per requirements.")]
	[InlineData(3, RampStop + "speed 2\nspeed 0\n", "Fail 1: The car is not parked as per requirements.")]
	[InlineData(3, "on poqi\nspeed 2\nenter StopLine\n", "Fail 1: The car is not parked as per requirements.")]
	[InlineData(3, RampStop + "speed 2\nenter RampNewGame\nenter StopLine\n", "Fail 1: The car is not parked as per requirements.")]
	[InlineData(4, "speed 2\non UnilateralLeft03 FL\n", "Fail 103: The car fails to pass by the bridge as per requirements.")]
	[InlineData(4, "speed 2\non UnilateralRith04 RR\n", "Fail 103: The car fails to pass by the bridge as per requirements.")]
	[InlineData(7, "speed 2\nspeed -1\n", "Fail 108: Get to the appointed location at a time. Repeated going forward or backing up is not allowed！")]
	[InlineData(7, SideIn + "on Parking/carin FL FR RL\nspeed 2\n", "Fail 108: Get to the appointed location at a time. Repeated going forward or backing up is not allowed！")]
	[InlineData(7, "speed 2\nenter Parking/LineB\n", "Fail 109: A wheel rolls over the side line.")]
	[InlineData(7, "speed 2\nhit Parking/BenchmarkingFL\n", "Fail 102: The car collides with something.")]
	public void AFoulFailsWithItsMessage(int site, string drive, string fail)
	{
		string output = Site(site, drive);
		Assert.Equal(fail, output.Split('\n').First(l => l.StartsWith("Fail")));
		Assert.DoesNotContain("\nPass\n", output);
	}

	/// <summary>The bridge judge (UnilateralCenter) reports a stop once, and a bridge crossed after it is not passed.</summary>
	[Fact]
	public void ABridgeStopIsReportedOnceAndNoBridgeIsPassedAfterIt()
	{
		string output = Site(4, "speed 2\nspeed 0\nframes 3\non Ende3 RL\n");
		Assert.Single(output.Split('\n'), l => l == "中途停车了");
		Assert.DoesNotContain("第一个桥通过成功", output);
	}

	/// <summary>
	/// The route advances only in order, and at a stop with all four wheels on the waypoint; side
	/// parking's bay counts once, so a car standing in it has not passed.
	/// </summary>
	[Theory]
	[InlineData(0, "speed 2\nenter PassPoint2\n")]
	[InlineData(3, "on poqi\nspeed 2\non poqi_target1\non poqi\nenter RampEnd\n")]
	[InlineData(7, SideIn + "speed 0\non Parking/carin\n")]
	public void ARunThatSkipsAStepDoesNotPass(int site, string drive)
	{
		string output = Site(site, drive);
		Assert.DoesNotContain("\nPass\n", output);
		Assert.DoesNotContain("Fail", output);
	}
}
