using System;
using System.Linq;
using Xunit;

/// <summary>
/// The road levels: crossroads with the light (AddCarTigger, CarTrigger), overtaking (OverTake) and
/// the other road types judged by CarTrigger, each opened from the menu.
/// </summary>
public class RoadTests
{
	const string Menu = "click _Button_Start\nclick m_Button_Pratice\nclick _Button_Road\n";

	/// <summary>Practice > Road > the road type > Continue, the explanation window closed, then the commands.</summary>
	static string Road(int index, string commands)
	{
		return Menu + "click _Button_Road" + index + "\nclick _Button_Continue\nframes 1\nclick button_explain_continue\n" + commands;
	}

	static string Level(int index, string commands)
	{
		return new HostRun().Run(Road(index, commands));
	}

	[Fact]
	public void EveryRoadLevelLoadsFromTheMenuAndReachingItsEndPasses()
	{
		string commands = string.Concat(Enumerable.Range(0, SceneName.nRoadLevelName.Length).Select(i =>
			Road(i, "show\n" + (i == 9 ? "place 0 0 30 0\nenter OverTake\n" : "enter EndEare\n") + "click button_menu\nclick button_pause_main\n")));
		string output = new HostRun().Run(commands);
		DrivingTests.InOrder(output, SceneName.nRoadLevelName.SelectMany(name => new[] { "scene " + name + "\n", "Pass\n" }).ToArray());
		Assert.DoesNotContain("Error", output);
		Assert.DoesNotContain("Fail", output);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void TheCrossroadsArePassedOnGreenOverTheCentreLineOnlyInsideTheJunction(int road)
	{
		string output = Level(road, "enter Crossroads/Cross_center\nenter CenterLine1\nexit Crossroads/Cross_center\nenter PedestrianCrossing_R\nenter EndEare");
		DrivingTests.InOrder(output, "> enter EndEare", "Pass");
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("Error", output);
	}

	/// <summary>The light turns red after its green phase: the crossing is then a foul; the centre line out of the junction is one.</summary>
	[Theory]
	[InlineData(2, "wait 10\nenter PedestrianCrossing_R\n", "CN_TrafficLight_0_2 red", "Fail 0: The red light is on. Stop the car.")]
	[InlineData(2, "enter Crossroads/Cross_center\nexit Crossroads/Cross_center\nenter CenterLine2\n", "> enter CenterLine2", "Fail 107: Do not make any wheel roll over or cross the real line.")]
	public void TheCrossroadsFailOnRedOrOverTheCentreLineAndTheEndNoLongerPasses(int road, string drive, string before, string result)
	{
		string output = Level(road, drive + "enter EndEare");
		DrivingTests.InOrder(output, before, result);
		Assert.DoesNotContain("Pass", output);
	}

	/// <summary>The first car into the zone decides: the player only ahead of the target car, else the target car's later entry fails the run.</summary>
	[Theory]
	[InlineData("place 0 0 30 0\nenter OverTake\nenter OverTake TargetCar\n", "Pass", "Fail")]
	[InlineData("place 0 0 10 0\nenter OverTake\nenter OverTake TargetCar\nplace 0 0 30 0\nenter OverTake\n", "Fail 2: The car to be overtaken gets to the end point first！", "Pass")]
	public void OvertakingIsDecidedByTheFirstCarIntoTheZone(string drive, string result, string not)
	{
		string output = Level(9, drive);
		Assert.Contains(result, output);
		Assert.DoesNotContain(not, output);
	}

	[Fact]
	public void ARestartOfTheOvertakingSendsTheTargetCarBack()
	{
		string output = Level(9, "enter OverTake TargetCar\nclick button_menu\nclick button_pause_restart\nframes 1");
		DrivingTests.InOrder(output, "Fail 2", "> click button_pause_restart", "AI car: speed down and go back");
	}

	[Theory]
	[InlineData("enter Cube_AlongTheStreet\n", "Fail 2")]
	[InlineData("enter smallcity\n", "Fail 102: The car collides with something.")]
	public void ARoadRunOverTheKerbOrIntoTheEstateFails(string drive, string result)
	{
		string output = Level(5, drive + "enter EndEare");
		Assert.Contains(result, output);
		Assert.DoesNotContain("Pass", output);
	}
}
