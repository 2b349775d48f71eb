using System.Linq;
using Xunit;

/// <summary>
/// The demos (Practice > Site or Road > item > Demo): the tips one by one in the explanation window
/// as the car reaches each checkpoint, the autopilots that its Continue starts and the waypoints
/// step, the end (DemoFinish) and a restart.
/// </summary>
public class DemoTests
{
	const string Finished = "Demo finished: The demonstration of this level is completed.";
	const string Go = "click button_explain_continue\n";
	const string Restart = "click button_menu\nclick button_pause_restart\nspeed 0\n";

	static string Demo(string list, int index, string commands)
	{
		return "click _Button_Start\nclick m_Button_Pratice\nclick _Button_" + list + "\nclick _Button_" + list + index + "\nclick _Button_Lession\nframes 1\n" + commands;
	}

	static string Run(string list, int index, string commands)
	{
		return new HostRun().Run(Demo(list, index, commands));
	}

	/// <summary>Each demo shows its first tip; a road demo started by Continue ends at its end zone.</summary>
	[Fact]
	public void EveryDemoLoadsFromTheMenuWithItsFirstTipAndEveryRoadDemoRunsToItsEnd()
	{
		string commands = string.Concat(Enumerable.Range(0, 10).Select(i => Demo("Site", i, "show\nclick _Button_Explain_MainMenu\n")))
			+ string.Concat(Enumerable.Range(0, 14).Select(i => Demo("Road", i, "show\n" + Go + (i == 9 ? "enter EndArea\n" : "enter EndEare\n") + "click button_menu\nclick button_pause_main\n")));
		string output = new HostRun().Run(commands);
		DrivingTests.InOrder(output, SceneName.nParkingDemoName.SelectMany(name => new[] { "scene " + name + "\n", "Label label_level \"" }).ToArray());
		DrivingTests.InOrder(output, SceneName.nRoadDemoName.SelectMany(name => new[] { "scene " + name + "\n", "Label label_level \"Click “continue” to start demonstration.\"", Finished }).ToArray());
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void AParkingDemoShowsItsTipsOneACheckpointToItsEndAndARestartPlaysItAgain()
	{
		string steps = Go + string.Concat(Enumerable.Range(1, 4).Select(k => "stay S_Type/" + k + "-Cube\nexit S_Type/" + k + "-Cube\nshow\n" + Go));
		string output = Run("Site", 1, "show\n" + steps + Restart + "show\n" + steps);
		string[] tips = { "\"Slow down before", "\"Adjust the direction", "\"As the car enters the second bend", "\"As the car moves out of the bend", Finished, "\"In this way, the task is fulfilled.\"" };
		DrivingTests.InOrder(output, tips.Concat(new[] { "> click button_pause_restart" }).Concat(tips).ToArray());
		Assert.DoesNotContain("Error", output);
	}

	/// <summary>The next tip waits for Continue and for its own checkpoint: one further on, or one reached before Continue, shows nothing.</summary>
	[Fact]
	public void TipsAdvanceOnlyAtTheCheckpointTheDemoWaitsFor()
	{
		string output = Run("Site", 1, "stay S_Type/1-Cube\nexit S_Type/1-Cube\nshow\n" + Go + "stay S_Type/3-Cube\nexit S_Type/3-Cube\nshow\nstay S_Type/1-Cube\nshow");
		string[] parts = output.Split("> stay S_Type/");
		Assert.Contains("label_level \"Slow down before", parts[1]);
		Assert.DoesNotContain("label_level", parts[2]);
		Assert.Contains("label_level \"Adjust the direction", parts[3]);
	}

	/// <summary>A stop, a collision, reversing and the guidance's last waypoint: the judges see them, the demo reports none (MarkCube.nIsDemo).</summary>
	[Fact]
	public void ADemoOfASiteExerciseReportsNoFaultAndNoPass()
	{
		string output = Run("Site", 0, Go + "speed 2\nspeed 0\nhit huatai0\nspeed -1\nenter PassPoint1\nenter PassPoint2\nframes 2");
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("\nPass\n", output);
	}

	/// <summary>
	/// The ramp demo holds the handbrake and clutch at the pole while the barrier turns (not while the
	/// tip holds the demo), then lets go; after a restart it holds again, as long as at first (the
	/// poles are put back), and a restart during the hold ends it.
	/// </summary>
	[Fact]
	public void TheRampDemoHoldsTheHandbrakeAndClutchAtThePoleThenLetsGoAndAgainAfterARestart()
	{
		string toPole = Go + "stay RampStart/1-Cube\nexit RampStart/1-Cube\n" + Go + "enter RampStart/2-Cube\nstay RampStart/2-Cube\nexit RampStart/2-Cube\n";
		string output = Run("Site", 3, toPole + "wait 5\n" + Go + "wait 8\nstay RampStart/3-Cube\nexit RampStart/3-Cube\n" + Go + "enter RampStart/4-Cube\nstay RampStart/4-Cube\nexit RampStart/4-Cube\n"
			+ Go + Restart + toPole + Go + "wait 1\n" + Restart + "wait 1\n" + toPole + Go + "wait 7\nwait 1");
		DrivingTests.InOrder(output, "> enter RampStart/2-Cube", "Input handbrake 1", "Input clutch 1", "> wait 5", "> wait 8", "Input handbrake 0", "Input clutch 0", "Input gear 3", Finished,
			"> click button_pause_restart", "> enter RampStart/2-Cube", "Input handbrake 1", "> wait 1", "> click button_pause_restart", "> enter RampStart/2-Cube", "Input handbrake 1", "> wait 7", "> wait 1", "Input handbrake 0");
		string[] runs = output.Split("> click button_pause_restart");
		Assert.DoesNotContain("Input handbrake 0", runs[1].Split("> wait 1")[0].Split("> enter RampStart/2-Cube")[1]);
		Assert.DoesNotContain("Input handbrake 1", runs[2].Split("Input handbrake 0")[1].Split("> enter RampStart/2-Cube")[0]);
		Assert.DoesNotContain("Error", output);
	}

	/// <summary>The crossroads autopilot brakes on red before the stop line and drives on green; past the line it takes no light; a restart brings it back.</summary>
	[Fact]
	public void TheCrossroadsAutopilotHoldsOnRedBeforeTheStopLineAndDrivesOnGreen()
	{
		string output = Run("Road", 3, Go + "wait 10\nframes 2\nwait 10\nframes 2\nstay WayPoints/1-StopLine\nexit WayPoints/1-StopLine\nstay WayPoints/2-Cross\nexit WayPoints/2-Cross\n"
			+ "stay WayPoints/3-Out\nenter EndEare\n" + Restart + Go + "frames 2");
		DrivingTests.InOrder(output, "> " + Go.Trim(), "Input throttle 0.7", "CN_TrafficLight_02_0_1 red", "Input brake 1", "CN_TrafficLight_02_0_1 green", "Input throttle 0.7",
			"> stay WayPoints/2-Cross", "Input steer -", Finished, "> click button_pause_restart", "Input steer 0", "> " + Go.Trim(), "Input throttle 0.7");
		string pastTheLine = output.Split("> exit WayPoints/1-StopLine")[1].Split(Finished)[0];
		Assert.DoesNotContain("Input throttle 0.7", pastTheLine);
		Assert.DoesNotContain("Input brake 1", pastTheLine);
	}

	[Fact]
	public void TheOvertakingAutopilotStartsTheTargetCarAndSendsItBackAtTheEndAndOnARestart()
	{
		string output = Run("Road", 9, Go + "enter EndArea\n" + Restart + Go);
		DrivingTests.InOrder(output, "AI car: auto run False", "> " + Go.Trim(), "AI car: auto run True", "> enter EndArea", Finished, "AI car: speed down and go back",
			"> click button_pause_restart", "AI car: speed down and go back", "AI car: auto run False", "> " + Go.Trim(), "AI car: auto run True");
	}
}
