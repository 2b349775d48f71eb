/*
 * Runs the lesson from Mode > Lesson and checks that the study label texts from
 * LanguageText.curStudyString appear in order as each step's action is done. The options can
 * switch to the manual lesson before it starts, and some tests show that a wrong action leaves a
 * step where it is.
 */
using System.Linq;
using Xunit;

/// <summary>The lesson (Mode > Lesson, scene Study): its steps in order, each passed by doing it, with the finger hints and the mirror steps.</summary>
public class LessonTests
{
	// The cockpit steps: wheel, forward gear (clutch down), throttle, brake, reverse gear and throttle.
	const string Cockpit = "drag wheel 50 0\nshow\ndrag ClutchDrag 0 -100\ndrag Gears -30 0\ndrag Gears 0 30\nshow\ntouch ThrottlePadel down\ntouch ThrottlePadel up\nshow\n"
		+ "touch Break down\ntouch Break up\nshow\ndrag Gears 0 -30\ndrag Gears 30 0\ndrag Gears 30 0\ndrag Gears 0 -30\ntouch ThrottlePadel down\ntouch ThrottlePadel up\nshow\n";

	/// <summary>
	/// The options commands run before the start button, so they can change the settings the lesson
	/// then reads.
	/// </summary>
	static string Lesson(string commands, string options = "")
	{
		return new HostRun().Run(options + "click _Button_Start\nclick m_Button_Lession\nframes 1\nshow\n" + commands);
	}

	static string[] Shown(string[] texts)
	{
		return texts.Select(t => "Label label_study \"" + t + "\"").ToArray();
	}

	[Fact]
	public void TheAutomaticLessonGoesStepByStepThroughTheInCarStepsAndBackToTheMenu()
	{
		string output = Lesson(Cockpit + "swipe 0 80\nshow\npinch -40\nshow\nwait 3\nshow\nswipe 0 80\nshow\nswipe 100 0\nshow\ntouch leftface doubletap\nshow\n"
			+ "drag leftface 30 0\nshow\ntouch leftface doubletap\nshow\nwait 3\nshow");
		// Set 0 is shown in full and in order; set 2 follows it and runs on to the return to
		// MainScene.
		DrivingTests.InOrder(output, Shown(LanguageText.curStudyString(0)));
		DrivingTests.InOrder(output, Shown(LanguageText.curStudyString(2)).Append("scene MainScene").ToArray());
		// The finger hints: the hand image with the move hint, the second finger with the zoom
		// hint, and the thumb for the side swipe and the mirror steps.
		DrivingTests.InOrder(output, "StartMove", "Image 8-Image - Finger0 [Common/iGUI_Resources/hand]", "StartZoom", "Image 9-Image - Finger1",
			"View 1", "StartMove", "> swipe 100 0", "Finger0 [Common/iGUI_Resources/thumb]", "> touch leftface doubletap", "StartMove", "> drag leftface",
			"Finger0 [Common/iGUI_Resources/thumb]", "What will we learn next?\"\n>");
		// A swipe up does not turn to the side view.
		Assert.Equal(2, output.Split(Shown(LanguageText.curStudyString(2))[0]).Length - 1);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void TheManualLessonChosenInTheOptionsWaitsForTheClutchToBeLetUpWithTheThrottle()
	{
		string[] manual = LanguageText.curStudyString(1);
		string output = Lesson("drag wheel 50 0\ndrag ClutchDrag 0 -100\ndrag Gears -30 0\ndrag Gears 0 30\ntouch ThrottlePadel down\nshow\ndrag ClutchDrag 0 10\nframes 10\nshow",
			"click _Button_Options\nclick _Button_Control\nclick _Button_Return\n");
		// The third manual text waits for the throttle, and the fourth waits for the clutch drag
		// that lets the pedal up.
		DrivingTests.InOrder(output, Shown(manual)[0], "> touch ThrottlePadel down", Shown(manual)[2], "> drag ClutchDrag 0 10", Shown(manual)[3]);
	}

	[Fact]
	public void AStepWaitsForItsOwnActionAndTheSideViewForASidewaysSwipe()
	{
		string output = Lesson("swipe 100 0\npinch 40\ntouch Break down\ntouch leftface doubletap\ndrag leftface 30 0\nshow");
		// The first text is shown at the start and again after all the wrong actions, so the step
		// has not moved on.
		Assert.Equal(2, output.Split(Shown(LanguageText.curStudyString(0))[0]).Length - 1);
		Assert.DoesNotContain(LanguageText.curStudyString(0)[1], output);
	}
}
