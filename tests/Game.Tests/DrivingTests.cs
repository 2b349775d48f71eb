/*
 * Drives the reverse-parking level from a fresh host through the menu and checks what the host
 * printed. Most checks use InOrder, which finds each expected piece after the end of the one
 * before, so a test pins order as well as presence. Other asserts look for absent text in the
 * whole output, or in a slice cut at a command echo. Level can take a HostRun so that its data
 * folder is kept between runs.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// The driving level core on the reverse-parking level: its explanation window, cockpit, views,
/// judge (CarMove), result (MainControl) and pause menu.
/// </summary>
public class DrivingTests
{
	// Out of the start box backwards, into space A, forward, back, forward, and back into space B.
	const string ToSpaceB = "frames 20\nspeed -2\nexit CarParkingStart/Carin\nenter Ku/KUL\nspeed 2\nexit Ku/KUL\nspeed -2\nspeed 2\nspeed -2\nenter Ku/KUR\n";
	// Forward out to the end zone, back past RTop and into the start box.
	const string ToStart = "speed 2\nexit Ku/KUR\nstay CarParkingEnd\nexit CarParkingEnd\nenter Ku/RTop\nexit Ku/RTop\nstay CarParkingStart/Carin\n";
	const string Go = "click button_explain_continue\n";

	/// <summary>Mode > Practice > Site > reverse parking > Continue, then the commands.</summary>
	static string Level(string commands, HostRun run = null)
	{
		// With no run given, each call gets a new HostRun and so an empty data folder; passing one
		// in keeps the files saved by earlier calls.
		return (run ?? new HostRun()).Run("click _Button_Start\nclick m_Button_Pratice\nclick _Button_Site\nclick _Button_Site8\nclick _Button_Continue\nframes 1\n" + commands);
	}

	internal static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			// Ordinal search from just past the previous match, so pieces that overlap or come out
			// of order fail: for parts "a" then "b" on output "ba", a is found at 1, then b is
			// searched for from 2 and is missing.
			int found = output.IndexOf(part, at, StringComparison.Ordinal);
			Assert.True(found >= 0, "missing, in order: " + part + "\n" + output);
			at = found + part.Length;
		}
	}

	[Fact]
	public void TheExplanationWindowShowsTheExerciseAndContinueStartsTheRun()
	{
		string output = Level("show\n" + Go + "show");
		// Before Continue, the menu button shows (off) and the explain container is listed; after
		// it, the button line ends with no (off).
		InOrder(output, "Button button_menu [Written/button_menu_orange] (off)", "Container container_explain", "Label label_level \"Driving a car from one parking space to another one\"",
			"> click button_explain_continue", "Button button_menu [Written/button_menu_orange]\n");
		Assert.DoesNotContain("container_explain", output.Substring(output.LastIndexOf("> show")));
	}

	[Fact]
	public void TheCockpitByTouchSetsTheInputsAndTheCarsGearAndWarnsOfAShiftWithoutTheClutch()
	{
		string output = Level(Go + "drag Gears 0 30\ndrag ClutchDrag 0 -100\ndrag Gears -30 0\ndrag Gears 0 30\ndrag ClutchDrag 0 10\nframes 10\n" +
			"touch Break down\ntouch Break up\ntouch handbrake_off down\ntouch handbrake_on down\ndrag wheel 50 0\ntouch ThrottlePadel down\ntouch ThrottlePadel up");
		// The warning comes from shifting before the clutch is down; once the gear is set it
		// reaches both the input and the player car.
		InOrder(output, "Warning 0: Please depress the clutch pedal as you shift a gear.", "Input clutch 1\n",
			"> drag Gears 0 30", "Input gear 2\nPlayerCar gear 2", "> drag ClutchDrag 0 10", "Input clutch 0.9375", "Input clutch -0",
			"> touch Break down", "Input handbrake 2", "> touch Break up", "Input handbrake 0", "> touch handbrake_off down", "Input handbrake 2",
			"> touch handbrake_on down", "Input handbrake 0", "Input steer 0.5", "Input steer 0\n", "Input throttle 1", "Input throttle 0");
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void TheViewButtonTheMirrorsAndThePauseMenuSwitchViews()
	{
		string output = Level(Go + "touch changeView up\ntouch leftface doubletap\ntouch rightface doubletap\nclick button_menu\nshow\ncheck checkboxGroup1 3\n" +
			"click button_pause_continue\ntouch rightface doubletap\nclick button_menu\nshow");
		// While in view 1 the host finds no rightface object to tap; the two pause-menu shows give
		// different checked rows, one before box 3 is checked and one after the later mirror tap.
		InOrder(output, "View 1", "> touch rightface doubletap\n? no object rightface", "checked=0,0,1,0", "View 3", "checked=0,1,0,0");
	}

	[Fact]
	public void AReverseParkingRunDrivenThroughItsStagesPasses()
	{
		string output = Level(Go + ToSpaceB + ToStart);
		// The pass is printed straight after the car stays in the start box again.
		InOrder(output, "> stay CarParkingStart/Carin\nPass");
		Assert.DoesNotContain("Fail", output);
		Assert.DoesNotContain("Error", output);
	}

	/// <summary>CarMove's stages: each foul ends the run with its code, and a run that skips a stage does not pass.</summary>
	[Theory]
	[InlineData("speed 2\nexit CarParkingStart/Carin\n", "Fail 10: Please back up the car to the parking space at a time！")]
	[InlineData("speed -2\nexit CarParkingStart/Carin\nenter Ku/LineR\n", "Fail 0: Enter from left parking space！")]
	[InlineData("speed -2\nexit CarParkingStart/Carin\nenter Ku/KUL\nspeed 2\nexit Ku/KUL\nspeed -2\nspeed 2\nspeed -2\nspeed 2\n", "Fail 6: You fail to drive the car to the appointed location after driving the car forward twice")]
	[InlineData("speed -2\nexit CarParkingStart/Carin\nenter Ku/KUL\nspeed 2\nexit Ku/KUL\nenter Ku/KUR\n" + ToStart, null)]
	[InlineData(ToSpaceB + "speed 2\nexit Ku/KUR\nstay CarParkingEnd\nstay CarParkingStart/Carin\n", null)]
	public void ABadRunFailsWithItsCodeOrDoesNotPass(string drive, string result)
	{
		// The two frames after the drive leave room for a result at its end; the null cases enter
		// space B without the back-and-forth, or leave the end zone without passing RTop.
		string output = Level(Go + "frames 20\n" + drive + "frames 2");
		Assert.DoesNotContain("Pass", output);
		if (result == null) Assert.DoesNotContain("Fail", output);
		else Assert.Contains(result, output);
	}

	[Fact]
	public void PauseContinuesRestartsACleanRunSwitchesMusicAndSoundAndGoesToTheMainMenu()
	{
		HostRun run = new HostRun();
		string output = Level(Go + "frames 20\nspeed -2\nexit CarParkingStart/Carin\nenter Ku/LineR\nclick button_menu\nshow\nclick button_pause_continue\nshow\n" +
			"click button_menu\nclick button_pause_restart\nspeed 0\nexit Ku/LineR\nstay CarParkingStart/Carin\n" + ToSpaceB + ToStart +
			"click button_menu\nclick button_pause_music\nclick button_pause_sound\nshow\nclick button_pause_main\nshow", run);
		// After Fail 0 the restart gives a clean run: the handbrake is set and released, and the
		// full drive then passes.
		InOrder(output, "Fail 0", "Container container_pause", "> click button_pause_continue", "> show", "> click button_pause_restart",
			"Input handbrake 2", "> speed 0", "Input handbrake 0", "> stay CarParkingStart/Carin\nPass",
			"_Image_Music (muted)", "button_pause_music [Game/game_button_music_off]", "button_pause_sound [Game/game_button_sound_off] (muted)", "scene MainScene");
		Assert.Equal("False\nFalse\nFalse\n\n", File.ReadAllText(Path.Combine(run.DataPath, "GameSave.txt")));
		// The muted music and sound show again in the pause menu of a new process that uses the
		// same data folder.
		InOrder(Level(Go + "click button_menu\nshow", run), "button_pause_music [Game/game_button_music_off]", "button_pause_sound [Game/game_button_sound_off]");
		// Between Continue and the next menu click, the pause container is not shown again.
		Assert.DoesNotContain("container_pause", output.Substring(output.IndexOf("> click button_pause_continue")).Split("> click button_menu")[0]);
	}
}
