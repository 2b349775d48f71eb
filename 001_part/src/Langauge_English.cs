/// <summary>
/// Stores the English interface text for a driving-practice program: study-course prompts,
/// test-site descriptions, road-level tasks, step-by-step tips, failure and warning messages,
/// written-quiz labels and profile labels. The constructor sets a language label and then calls
/// eight protected init overrides once each. Each override writes to its own group of inherited
/// fields and reads none of them, so no group depends on another. Most values are ordered string
/// arrays in which position carries meaning. Site texts alternate headings and bodies at fixed
/// indexes, and tip lists give steps in driving order, ending with a shared closing sentence.
/// </summary>
public class Langauge_English : LangaugeClass
{
	/// <summary>
	/// The parameterless base constructor finishes before any line here runs. This constructor then
	/// sets the label and calls every init override once, so all text fields have values when
	/// construction returns.
	/// </summary>
	public Langauge_English()
		:base()
	{
		// The label is set before the init calls, but none of the init methods shown reads it.
		// Moving this line below the calls would not change any stored value.
		m_Langauge = "English";

		// These calls dispatch virtually, because the methods are overrides. If a further subclass
		// overrides one of them, its version runs here during this constructor instead. Each call
		// replaces its fields with newly created arrays, so every instance gets its own arrays
		// rather than shared ones.
		initStudyText ();
		initSiteText ();
		initRoad ();
		initTips ();
		initFailMessage ();
		initWarnMessage ();
		initWrittenText ();
		initOther ();
	}
	/// <summary>
	/// Fills the tutorial prompts: one standalone warning string plus three step arrays. The arrays
	/// cover the automatic-control course, the manual-control course and the in-car view course.
	/// </summary>
	protected override void initStudyText ()
	{
		// A single string, kept outside the step arrays. It prompts the user to pick an operation
		// mode before either control course applies.
		STRING_WARN_CHOOSE_CONTROL = "Please choose an operation mode.";

		// Eight steps for the automatic course, in the order they are taught. Inserting or
		// removing an entry shifts every later step for any code that reads the steps by index.
		STRING_STUDY_AUTO = new string[] { "Turn the steering wheel at the left corner. ",
										   "If the control of steering wheel is OK, shift the gear lever to forward gear. ",
										   "Now depress the throttle pedal to make the vehicle go forward. ", 
										   "The vehicle can go forward and also stop. Depress the brake pedal to stop it. ", 
										   "Good job. Have a try to back it up.",
										   "Well, slide the screen to change a view.",
										   "Have a try to use two fingers to zoom in/out a view. ",
										   "Good job. Do you know how to drive a manual transmission vehicle?"};
		// Also eight entries, matching the automatic list position by position. Only the second
		// and third entries differ in substance, adding clutch handling for a manual gearbox. The
		// sixth differs only by its final period. Because the lengths match, an index names the
		// same stage in both lists.
		STRING_STUDY_MAUNAL = new string[]{"Turn the steering wheel at the left corner. ",
										   "If the control of steering wheel is OK, shift the gear lever to a gear 1. Do remember to shift the gear lever after trampling down the clutch pedal.", 
										   "Now depress the throttle pedal to make the vehicle go forward. Do remember to loosen the clutch pedal slightly.", 
										   "The vehicle can go forward and also stop. Depress the brake pedal to stop it.", 
										   "Good job. Have a try to back it up.",
										   "Well, slide the screen to change a view", 
										   "Have a try to use two fingers to zoom in/out a view.",
										   "Good job. Do you know how to drive a manual transmission vehicle?"};
		// Five entries: side view by horizontal slide, mirror zoom by double click, changing the
		// mirror angle, leaving the mirror zoom, and a closing question. Several entries contain
		// typographic apostrophes, so the source must be saved in an encoding that keeps them.
		STRING_STUDY_INCAR = new string[]{"Slide the screen horizontally and you can get a side view.",
										  "Have you seen the vehicle’s mirror? Double click the mirror to zoom it in. Thus you can see more things from the mirror. ", 
										  "Well, you can slide the screen to change a mirror angle.",
										  "Excellent. The course will be over soon. Now double click the mirror again to resume the internal driver view.",
										  "What will we learn next?"};

	}
	/// <summary>
	/// Fills ten site arrays, one per test item, all built on the same seven-entry pattern
	/// described on the first array below.
	/// </summary>
	protected override void initSiteText ()
	{
		// Every site array has exactly seven entries: title at 0, "Test requirements:" at 1,
		// requirement text at 2, "Instructions:" at 3, instructions at 4, "Driving tips:" at 5 and
		// tips at 6. Numbered points are joined with "\n" and the + operator into one string, so a
		// three-rule list still counts as one element. For example, the three instruction lines
		// here form index 4 alone, and the length stays seven.
		m_QuarterTurnText = new string[]{"Quarter turning",
										 "Test requirements: ",
										 "Drive at a low speed along the appointed route. Do not stop midway. Make a quarter turn at a time.",
										 "Instructions:",
										 "1. No wheel may come into contact with the protruded point.\n" +
										 "2. No wheel may come into contact with the road edge (also named road shoulder).\n" +
										 "3. Backing up is not allowed.",
										 "Driving tips:",
										 "1. Drive in the first gear and go with idle speed (do not depress the throttle or brake pedal).\n" +
										 "2. Keep close to right road edge as much as possible when entering the test site.\n" +
										 "3. a) Once the road edge right ahead is covered by the bonnet, turn the steering wheel leftwards immediately.\n" +
										 "b) Once a protruded point appears at the lower edge of left rear mirror, turn the steering wheel leftwards immediately.\n" +
										 "4. When the car head aligns with the exit, straighten the steering wheel quickly."};
		// Same seven positions. Index 4 joins five numbered instruction lines and index 6 joins
		// four numbered tips, each into a single element.
		m_MetersText = new string[]{"100-m gear shift:",
									"Test requirements:",
									"Shift gears from the first gear to fifth gear and then from fifth gear to second gear within 100 meters (gear skip is not allowed).",
									"Instructions:",
									"1. Park the car in the appointed area.\n" +
									"2. Complete all manipulations within the appointed time limit.\n" +
									"3. Shift gears in sequence.\n" +
									"4. Midway stop or stalling is not allowed.\n" +
									"5. Do not cross the central line.",
									"Driving tips:",
									"1. Hold the steering wheel at the time of shifting a gear to keep the car move straightly. Do not cross the central line as the car goes fast.\n" +
									"2. Tester always asks a testee to depress the throttle pedal to make the engine reach 2,000 revolutions first and then trample down the clutch pedal to shift gears from the first gear to fifth gear and then from fifth gear to second gear.\n" +
									"3. It is unnecessary to loosen the clutch pedal in the progress of gear shift. Do not depress the clutch pedal gain after you complete all items until the car leaves the test area.\n" +
									"4. Shift gears clearly and make all gear levers in place."};
		// Here index 2 is itself a joined numbered list, where the quarter-turn text has one
		// sentence. The tips use "\t" after each number, so the tab becomes part of the displayed
		// string.
		m_CakeRoadText = new string[]{"Continuous barriers:",
									  "Test requirements:",
									  "1.The car should pass by six interlaced protruded discuses continuously.\n" +
									  "2.No wheel may roll over or come into contact with a discus.\n" +
									  "3.No wheel may go beyond or roll over the edge lines at both sides.",
									  "Instructions:",
									  "1. Drive the car along the appointed route.\n" +
									  "2. Do not stop or stall midway.\n" +
									  "3. No wheel may roll over or come into contact with a discus.\n" +
									  "4. No wheel may go beyond or roll over the edge lines at both sides.",
									  "Driving tips:",
									  "1.\tControl the steering wheel skillfully.\n" +
									  "2.\tDo not depress the throttle pedal when the car goes in the first gear.\n" +
									  "3.\tAs the car passes by the right discus, make the left wheel close to the left side of right discus as much as possible and vice versa.\n" +
									  "4.\tWhen the car passes by the left discus, once the top of left corner aligns with the end just below the left discus, turn the steering wheel immediately to make the car head align with the discus and then turn the steering wheel all the way back quickly (do the same to pass by the right discus). (Tip – as No. 1 discus is just below the driving position, turn the steering wheel leftwards quickly to make the car align with No. 2 discus and then drive in an inclined way. Use the same method to pass by No. 2 to 6 discuses). "};
		// The tips body at index 6 contains a lone "\n" piece that leaves a blank line before a
		// separate closing paragraph. Both paragraphs stay in the one element.
		m_LimitWideText = new string[]{"Passing gates under speed limit",
									   "Test requirements:",
									   "Pass by three gates in turns with a speed no less than 10km/h. It is not allowed to collide with any pole.",
									   "Instructions:",
									   "1. Drive the car along the appointed route.\n" +
									   "2. The speed should be no less than 10km/h.\n" +
									   "3. It is not allowed to collide with any pole.",
									   "Driving tips:",
									   "1.\tTurn the steering wheel after the car passes by the gate entirely. \n" +
									   "2.\tAfter the car passes by the first gate, turn the steering wheel quickly. Straighten the car immediately when the right head corner of the car aligns with the right pole of the second gate. In this way, you can pass by the gate (use the same way to pass by the third gate).\n" +
									   "3.\tTry not to brake the car in the process of test so as not make you failed in the test because the speed is less than 10km/h.\n" +
									   "4.\tIn the process of test, apply the second gear to move at the idle speed. \n" +
									   "\n" +
									   "Tips: In the process of test, keep the car move along right side. Then pass by No. 1 & 2 gates in the same way as you drive the car out of a parking space in an oblique angle. In this way, you can turn the steering wheel once to pass by No. 3 gate after the car passes by No. 2 gate. It is easier."};
		// Index 2 holds two numbered requirements with the parking tolerances written out in
		// centimetres. These figures are display text only; nothing in this class checks them.
		m_RampStartText = new string[]{"Slope way starting & parking",
									   "Test requirements:",
									   "1.\tSlope way parking: park the car at the appointed place and its front bumper should be in the middle of yellow line and the difference should not be more than 50cm. Right front and rear wheels should locate between yellow line and white line (width: 30cm).\n" +
									   "2.\tSlope way starting: the car should not slide down more than 30cm.",
									   "Instructions:",
									   "1. The car may not slide down more than 30cm.\n" +
									   "2. The car must leave the original place 60 seconds after getting into gear.\n" +
									   "3. The car must be parked within 50cm to the appointed parking line.\n" +
									   "4. The car may not stop or stall midway. \n" +
									   "5. The car may not be parted at a place from which the distance is more than 30cm to the right side.",
									   "Driving tips:",
									   "1.\tDrive the car in the first gear.\n" +
									   "2.\tThe key to park the car at the appointed site is to consider front, rear, left, and right directions and distances. Reference substance may be used (that is, to set a fixed point on the car to align with a certain marker at the test site).\n" +
									   "3.\tThe car stalls or slides down frequently as it is started on the slope way. Attention should be paid to three steps: 1) depress the throttle pedal softly and loosen the clutch pedal slowly. 2) Once you feel that the car has the power to go forward, loosen the parking brake immediately and trample down the throttle pedal softly. 3) Once the car begins to move, loosen the clutch pedal slowly. Do not use the second gear before the car leaves the slope top."};
		// Flank parking uses the same seven positions: title, then three heading-and-body pairs.
		// The instructions and tips are tab-numbered, as in the two texts above.
		m_SideText = new string[]{"Flank parking space:",
								  "Test requirements:",
								  "The car may not come into contact with any pole. No wheel may come into contact with the edge line of the lane and the parking space. Drive the car forwards and backwards to move it into the parking space in the right of the road.",
								  "Instructions:",
								  "1.\tDo not come into contact with any pole. \n" +
								  "2.\tThe car may not stop or stall midway.\n" +
								  "3.\tThe car may not cross the marking line. \n" +
								  "4.\tNo wheel may come into contact with the edge line of the lane.",
								  "Driving tips:",
								  "1.\tPark the car in the left of the road as much as possible but do not make it come into contact with the yellow edge line in the right so as to prevent the car from coming into contact with the edge line in the left at the time of backing up.\n" +
								  "2.\tObserve left front guardrail from the trapezoidal fixed window on the right rear door. Once it appears, turn the steering wheel all the way to the left immediately. Then look at left rear mirror. Once No. 4 pole appears, turn the steering wheel all the way to the left immediately and park the car when its left corner aligns with left front pole.\n" +
								  "3.\tDo remember to turn the steering wheel fast if the car goes fast or o turn the steering wheel slowly if the car goes at a slow speed. Do not stop the car in the process of test. Act in concert when trampling down and loosening the clutch pedal and turning the steering wheel."};
		// Seven entries again. Here the tips at index 6 are numbered without a tab after the
		// digit, unlike the neighbouring site texts.
		m_RoughRoadText = new string[]{"Fluctuant road driving:",
									   "Test requirements:",
									   "Apply the brake to make the car slow down within 20m before the barrier and then pass by the barrier in a low gear or by using the clutch linkage.",
									   "Instructions:",
									   "1. Drive the car along the appointed route. \n" +
									   "2. The car may not stop or stall midway.\n" +
									   "3. The car must pass by the barrier smoothly.",
									   "Driving tips:",
									   "1.The key to pass by a fluctuant road is to control speed. It is better to apply the first gear to pass by the barrier stably at a low speed. Do not make the car bump up and down.\n" +
									   "2.Tester always asks a testee to apply the second gear to pass by the fluctuant road at the idle speed (not to depress the throttle pedal or clutch pedal). Before entering the test area, you should apply lower gears to make the car slow down."};
		// Same layout. The tips give steering-wheel turns in degrees as plain text, and the last
		// tip notes that reference points vary with the driver's height and posture.
		m_BridgeText = new string[]{"Unilateral bridge:",
									"Test requirements:",
									"Control driving directions correctly. Make left wheel and right wheel go onto the narrow bridge at both sides in turn and make the car move stably and smoothly.",
									"Instructions:",
									"1.The car may not stop or stall midway.\n" +
									"2.Drive the car along the appointed route.\n" +
									"3.No tire may fall off from the bridge.\n" +
									"4.All tires must go onto the bridge.",
									"Driving tips:",
									"1.\tUse left and right corners of the bonnet as reference substances.\n" +
									"2.\tAs the car moves toward left bridge (the first bridge), make left corner align with the middle or right middle of left bridge. After front wheel reaches the slope, turn the steering wheel 180 degrees rightwards immediately and then head for right bridge.\n" +
									"3.\tAs the hole at the right upper corner of left ventilation rail aligns with the middle of right bridge, turn the steering wheel 360 degrees leftwards immediately. When front right wheel goes onto the slope and the car is in a forward direction, turn the steering wheel back (turn 180 degrees rightwards).\n" +
									"4.\tIn the practical training and test, there may a difference because each person has a different height and driving posture. However, the difference may not be very obvious. You may find out the difference in training."};
		// The longest site text. Index 2 joins three requirement lines and index 4 joins eight
		// instruction lines. Index 6 uses an empty "\n" piece to separate the numbered tips from
		// two closing paragraphs, all in the one element.
		m_ReverseText = new string[]{"Driving a car from one parking space to another one",
									 "Test requirements:",
									 "1.Back the car to parking space A from the starting point.\n" +
									 "2.Drive the car to parking space B by driving forward and backing up twice.\n" +
									 "3.Drive the car forward to pass by the parking space B to get to the road. And then back up the car to enter parking space A.",
									 "Instructions:",
									 "1.\tDrive the car along the appointed route and in sequence.\n" +
									 "2.\tThe car may not come into contact with any pole.\n" +
									 "3.\tThe car may not go out of the marking line.\n" +
									 "4.\tFailure to parking the car in another parking space is unacceptable.\n" +
									 "5.\tThe car can only stop twice midway.\n" +
									 "6.\tThe car may not stall.\n" +
									 "7.\tNo wheel may turn after the car is parked.\n" +
									 "8.\tYou cannot reach your head out of the driving cab.",
									 "Driving tips:",
									 "1.\tThe car should be parked in straight direction (it is the premise that the car can enter the parking space correctly). The car should be vertical to the bottom of parking space, that is, the sides of the car are vertical to the bottom of parking space.\n" +
									 "2.\tThe steering wheel should be straightened. Usually, the steering wheel can be turned one circle and a half and it can be straightened by turning it back once circle and a half. The steering wheel is always horizontal.\n" +
									 "3.\tTry to keep close to the middle line as much as possible. Keep your eyes horizontal to view the center of the car so as to check whether it goes out of right and left edge line.\n" +
									 "\n" +
									 "The key to drive the car into a parking space: keep the car in straight direction and Keep your eyes horizontal to view the center of the car.\n" +
									 "The key to drive the car from one parking space to another one: try to drive the car rightwards. Turn the steering wheel fast. Keep the head and end of the car in straight direction (turn the steering wheel all the way to make the car in straight direction as it is over 1m away from the ends)"};
		// Last of the ten site arrays, with the same positions. Its second tip nests an inline
		// (1)/(2) sequence inside one numbered point, so that whole sequence sits within index 6.
		m_S_TypeText = new string[]{"Curve driving (S bend):",
									"Test requirements:",
									"1.\tSlow down and shift a lower gear as the car enters one end of the bend. Move out of the bend in a lower gear.\n" +
									"2.\tNo wheel may roll over the edge line of the road.",
									"Instructions:",
									"1.\tThe car may not stop or stall midway.\n" +
									"2.\tNo wheel may roll over the road shoulder.",
									"Driving tips:",
									"1.\tDrive the car in the first gear at the idle speed (do not depress the throttle pedal or brake pedal). Do not turn the steering wheel fast.\n" +
									"2.\tAs the car approaches the bend, make its right wheel keep close to right road shoulder and vice versa. In practical test, a testee may drive the car according to his/her sense if he/she has a good sense of direction otherwise he/she may drive the car based on the following tips: (1) after the car enters S bend, turn the steering wheel to the left immediately as its left corner aligns with right yellow line and keep left corner follow right yellow line in the process of driving. (2) Turn the steering wheel back quickly as the car goes out of the first bend. When its right corner aligns with left yellow line, turn the steering wheel to the right immediately and keep right corner follow left yellow line in the process of driving. Straighten the steering wheel quickly as the car head aligns with the exit."};

	}
	/// <summary>
	/// Fills fourteen road-level arrays, numbered 1 to 14 by field name. Each has a title at 0,
	/// "Test requirements:" at 1 and the task at 2. Some also have "Driving tips:" at 3 and a tip
	/// body at 4.
	/// </summary>
	protected override void initRoad ()
	{
		// Only three entries, with no tips heading or body. Levels 2 and 7 share this shorter
		// form, while the other eleven levels have five entries, so array length differs between
		// levels.
		m_RoadLevel1_Text = new string[]{
			"Making a turn to the left at a T-shaped crossing:",
			"Test requirements:",
			"You fulfill the task as you make a turn to the left at a T-shaped crossing (the car may not enter the opposite lane or go rightwards)"
		};
		// Three entries, the right-turn counterpart of level 1, again without a tips pair.
		m_RoadLevel2_Text = new string[]{
			"Making a turn to the right at a T-shaped crossing:",
			"Test requirements:",
			"You fulfill the task as you make a turn to the right at a T-shaped crossing (the car may not enter the opposite lane or go leftwards)"
		};
		// Five entries. Positions 3 and 4 add the tips heading and a tip that describes backing
		// into the opposite free space to change direction.
		m_RoadLevel3_Text = new string[]{
			"Making use of opposite parking space to turn around:",
			"Test requirements:",
			"Make use of opposite unoccupied parking space to turn around.",
			"Driving tips:",
			"the crossing is too narrow. So you need to make use of opposite unoccupied parking space. Back up the car and change directions. As the car enters the target lane, drive forward to fulfill the task."
		};	
		// Same five-entry form as level 3. The free space lies on the lane rather than opposite,
		// and the tip wording otherwise matches.
		m_RoadLevel4_Text = new string[]{
			"Making use of the parking space on the lane to turn around:",
			"Test requirements:",
			"Pls make use of the unoccupied parking space on the lane to turn around.",
			"Driving tips:",
			"The crossing is too narrow. So you need to make use of the unoccupied parking space on the lane. Back up the car and change directions. As the car enters the target lane, drive forward to fulfill the task."
		};	
		// Five entries. The tip describes a wide turn made by first moving toward the outside of
		// the lane.
		m_RoadLevel5_Text = new string[]{
			"Turning around on a broad road",
			"Test requirements:",
			"Turn around to drive in another direction",
			"Driving tips:",
			"As you cannot make a turn at a crossing, drive the car toward outside of the lane as much as possible and then make a turn toward the lane beside."
		};
		// Five entries. The tip sets the overtaking deadline: passing after the other car reaches
		// its parking position counts as failure. This matches the third level-6 failure message
		// further down.
		m_RoadLevel6_Text = new string[]{
			"Overtaking", 
			"Test requirements:",
			"Drive your car to overtake the car ahead and enter the lane of the car ahead.",
			"Driving tips:", 
			"Dou must overtake the car ahead before it reaches the parking position otherwise you are deemed having failed to overtake it."
		};	
		// Three entries, like levels 1 and 2, with no tips heading or body.
		m_RoadLevel7_Text = new string[]{
			"45-degree roadside parking",
			"Test requirements:",
			"The task is fulfilled as the car is driven to the unoccupied parking space and parked well."
		};
		// Five entries. The tip's red-light rule at the crosswalk corresponds to the first entry
		// of the level-8 failure messages.
		m_RoadLevel8_Text = new string[]{
			"Making a turn to the left at a crossing",
			"Test requirements:",
			"Make a turn to the left at a crossing and get to the appointed position.",
			"Driving tips:",
			"The car cannot enter the crosswalk while the red light is on. If the red light is on as the car enters the crosswalk, do not make a turn to the left immediately but do it while the green light is on."
		};	
		// Five entries. The tip limits the reversing swing so the car does not enter the opposite
		// lane.
		m_RoadLevel9_Text = new string[]{
			"Driving the car onto the road from a roadside vertical parking space",
			"Test requirements:",
			"As you drive the car out of the parking space, drive it rightwards to fulfill the task.",
			"Driving tips:",
			"While you back up the car, you may turn the steering wheel leftwards slightly but the car cannot enter the opposite lane. After the car moves out of the parking space, turn the steering wheel to make the car in parallel with the lane and then drive the car forward."
		};	
		// Five entries. Unlike the left-turn tip of level 8, this tip has the driver keep moving
		// through the crossing when the light turns red after entering the crosswalk.
		m_RoadLevel10_Text = new string[]{
			"Going straightly at a crossing",
			"Test requirements:",
			"Drive the car straightly to pass by a crossing",
			"Driving tips:",
			"Pass by the crossing as the green light is on. The car cannot enter the crosswalk while the red light is on. If the red light is on as the car enters the crosswalk, continue to drive the car to pass by the crossing by making a way."
		};
		// Five entries. The tip describes the full sequence as one sentence chain in index 4:
		// forward, full lock inward, reverse to 90 degrees, then opposite lock.
		m_RoadLevel11_Text = new string[]{ 
			"Horizontal roadside parking",
			"Test requirements:",
			"Drive the car to enter an unoccupied parking space and park it to fulfill the task.",
			"Driving tips:",
			"Firstly, drive the car forward to reach a position in parallel with the parking space ahead. Then turn the steering wheel all the way to the inside direction and back up the car to a 90-degree angle. Subsequently, turn the steering wheel all the way to the opposite direction and continue to back up the car. Finally, turn the steering wheel slowly to change the car’s direction and drive the car forward or back up the car until the car enters the parking space and is parked well."
		};	
		// Five entries, for leaving a horizontal space. The tip is again a single body at index 4.
		m_RoadLevel12_Text = new string[]{
			"Driving the car onto the road from a roadside horizontal parking space",
			"Test requirements:",
			"As you drive the car out of the parking space, drive it rightwards to fulfill the task.",
			"Driving tips:",
			"Turn the steering wheel softly toward inside and then back up the car as much as possible but the car cannot collide with the car behind it. Then turn the steering wheel all the way to the lane direction and drive the car forward to a certain position. Subsequently, turn the steering wheel but the car cannot enter the opposite lane. Finally, turn the steering wheel to make the car in parallel with the lane and then drive the car forward."
		};	
		// Five entries, for entering a vertical roadside space. This mirrors level 9, which leaves
		// one.
		m_RoadLevel13_Text = new string[]{
			"Roadside vertical parking:",
			"Test requirements:",
			"Drive the car to enter an unoccupied parking space and park it to fulfill the task.",
			"Driving tips:",
			"Firstly, turn the steering wheel softly the inside direction to change the car’s direction slightly. Then turn the steering wheel all the way to the opposite direction to back up the car to a 90-degree angle. Subsequently, turn the steering wheel slowly to drive the car enter the parking space."
		};	
		// Five entries, and the last road level. The tip describes a forward-reverse-forward turn
		// within a narrow road.
		m_RoadLevel14_Text = new string[]{
			"Turning around on a narrow road",
			"Test requirements:",
			"Make a turn to the right lane and drive the car forward to fulfill the task",
			"Driving tips:",
			"Firstly, turn the steering wheel softly toward outside direction to change the car’s direction slightly. Then turn the steering wheel all the way to the opposite direction and drive the car forward. As the car gets to the edge of right lane, turn the steering wheel back and back up the car to a certain position. Finally, turn the steering wheel to make the car in parallel with the lane and then drive the car forward."
		};	
	}
	/// <summary>
	/// Fills the step-by-step tip arrays, one per site item, plus a two-entry array for road
	/// levels. All ten site tip arrays list steps in driving order and end with the same sentence,
	/// "In this way, the task is fulfilled."
	/// </summary>
	protected override void initTips ()
	{
		// Six entries: five driving steps, then the closing sentence. Counts vary by item (six
		// here, ten for flank parking, thirty-four for the parking-space move), so each array's
		// own Length gives its step count.
		m_Tip_QuarterTurnText = new string[]{
			"Drive the car close to right road shoulder as much as possible but do not make any wheel roll over the marking line.",
			"Pay attention to the relation between left rear mirror and internal right angle.",
			"As left rear mirror and internal right angle are on the same level, turn the steering wheel all the way to the left.",
			"Straighten the steering wheel quickly as the car is going to be straightened. Adjust the direction and drive the car forward.",
			"Park the car, take it out of gear, pull up the parking brake, and loosen the clutch pedal.",
			"In this way, the task is fulfilled."};
		// Six entries. The third step covers the shifts to third, fourth and fifth gear in one
		// line, so gear number and entry index do not line up.
		m_Tip_MetersText = new string[]{
			"Apply the first gear, loosen the clutch pedal, and depress the throttle pedal.",
			"Trample down the clutch pedal while the motor roars. Apply the second gear, loosen the clutch pedal, and depress the throttle pedal.",
			"Apply the third, fourth, and fifth gear in the same way.",
			"Apply lower gears as the car crosses the middle line. Apply the fourth gear. Do not depress the brake pedal but on the throttle pedal as the third gear is applied.",
			"Depress the brake pedal to make the car slow down as the second gear is applied.",
			"In this way, the task is fulfilled."};
		// Seven entries. The first step handles discuses 1 and 2 together, the next four take
		// discuses 3 to 6 one each, then come a direction adjustment and the closing sentence.
		m_Tip_CakeRoadText = new string[]{
			"While the car enters the discus site, make the position 1/4 at the left of the car head align with the oblique line in the left of No. 1 & 2 discus. Then drive the car forward.",
			"As the left corner of windscreen aligns with the center of No. 3 discus, turn the steering wheel all the way to the left. Then straighten the steering wheel by turning the steering wheel two circles to the right.",
			"As the right corner of windscreen aligns with the center of No. 4 discus, turn the steering wheel all the way to the right. Then straighten the steering wheel by turning the steering wheel two circles to the left.",
			"As left mirror aligns with the center of No. 5 discus, turn the steering wheel all the way to the left. Then straighten the steering wheel by turning the steering wheel two circles to the right.",
			"As the right corner of windscreen aligns with the center of No. 6 discus, turn the steering wheel all the way to the right. Then straighten the steering wheel by turning the steering wheel two circles to the left.",
			"Adjust the direction and drive the car forward.",
			"In this way, the task is fulfilled."};
		// Six entries. The first three steps track the gates by when the cab door passes each
		// pole, followed by straightening and the closing sentence.
		m_Tip_LimitWideText = new string[]{
			"As the car begins to move, increase its speed to more than 10km/h. turn the steering wheel to make the car align with the center of the first gate and pass by the gate straightly. ",
			"As the door of driving cab just passes by the pole, turn the steering wheel 1/4 circle to the left and drive the car toward No. 2 gate.",
			"As the door of driving cab just passes by the pole of No. 2 gate, turn the steering wheel 1/2 circle to the right. Do not make the car collide with a pole.",
			"As the door of driving cab just passes by the pole of No. 3 gate, adjust the direction and drive the car forward.",
			"Straighten the steering wheel as the car is in parallel with the edge line of the road. ",
			"In this way, the task is fulfilled."};
		// Five entries, the shortest site tip list. The third step holds the whole hill-start
		// pedal sequence in one string.
		m_Tip_RampStartText = new string[]{
			"Drive the car forward in a low gear.",
			"Park the car as it gets to the appointed parking site.",
			"Trample down the brake pedal and do not loosen it. Loosen the clutch pedal slowly. When you feel that the car is shaking, stop loosening the clutch pedal and hold it. Loosen the brake pedal first and then loosen the clutch pedal to drive the car forward. ",
			"After the car passes by the slope, slow it down and pass by the slope stably.",
			"In this way, the task is fulfilled."};
		// Ten entries. Wheel turns are given as full circles, such as two circles for full lock,
		// and poles are referred to by number.
		m_Tip_SideText = new string[]{
			"Try to drive the car close to the side with poles (keep the car about 30cm away from poles).",
			"Park the car as its rear passes by No. 1 pole.",
			"Apply the reverse gear and loosen the clutch pedal to the state of clutch linkage to back up the car slowly.",
			"Once No. 1 pole appears in the right rear window, turn the steering wheel all the way to the right immediately (two circles). Look at left rear mirror. ",
			"As No. 4 pole just appears at the rear of the car, straighten the steering wheel immediately. Look at left rear mirror.",
			"Back up the car until its left rear wheel just rolls over the marking line. Then turn the steering wheel all the way to the left (2 circles).",
			"Brake the car and straighten the steering wheel as the car is straightened. Apply the neutral gear, pull up the parking brake, and loosen the clutch pedal.",
			"Turn the steering wheel all the way to the left and apply the first gear to drive the car out of the parking space.",
			"As most parts of the car go out of the parking space, adjust the direction according to actual needs and drive the car safely.",
			"In this way, the task is fulfilled."};
		// Ten entries. Entries 2 to 5 take the front and then rear wheels over the bump using the
		// throttle. Entries 6 to 9 repeat the front and rear passes, using inertia for the slide
		// down.
		m_Tip_RoughRoadText = new string[]{
			"Apply a low gear and drive the car to move forward in a low speed.",
			"As front wheels approach the convex road, depress the throttle pedal.",
			"After front wheels climb up the convex road, loosen the throttle pedal to make front wheels slide down.",
			"As rear wheels approach the convex road, depress the throttle pedal again to make rear wheels climb up the convex road.",
			"After rear wheels climb up the convex road, loosen the throttle pedal to make rear wheels slide down.",
			"Make use of the car’s inertia to make front wheels slide down.",
			"Depress the throttle pedal to make front wheels climb up the convex road.",
			"Make use of the car’s inertia to make rear wheels slide down.",
			"Depress the throttle pedal to make rear wheels climb up the convex road.",
			"In this way, the task is fulfilled."};
		// Seven entries, alternating alignment cues with wheel turns of one or two circles, then
		// straightening and the closing sentence.
		m_Tip_BridgeText = new string[]{
			"Before passing by left bridge, make left end of the car align with the center of left bridge.",
			"After left wheels climb up the bridge, make the car slow down properly.",
			"As left rear wheel just leaves the bridge, turn the steering wheel one circle to the right immediately.",
			"As left corner of the car just aligns with left edge of right bridge, turn the steering wheel two circles to the left immediately. ",
			"After right rear wheel climbs up the bridge, turn the steering wheel one circle to the right immediately.",
			"Then adjust the direction softly until the car is straightened.",
			"In this way, the task is fulfilled."};
		// Thirty-four entries across eight stages. Stages 1 to 7 put a "Step n:" heading in front
		// of their first instruction, joined by "\n". Stage 8's heading is an entry of its own.
		// Stage starts therefore fall at zero-based indexes 0, 4, 8, 12, 16, 20, 25 and 29: stage
		// 6 has five entries and stage 7 four. Entry 28 also holds a line break in mid-sentence.
		m_Tip_ReverseText = new string[]{
			"Step 1: entering the parking space\nApply the reverse gear, loosen the parking brake, and loosen the clutch pedal to the state of clutch linkage.",
			"Take a look at right rear part. As No. 1 pole aligns with No. 6 pole, turn the steering wheel all the way to the right (two circles).",
			"When the car enters the parking space and is in parallel with the side line, turn the steering wheel all the way to the left (two circles) to straighten the steering wheel.",
			"Back up the car to the bottom of the parking space and park it at a proper distance.",
			"Step 2:  first moving forward\nAs the car is started, turn the steering wheel all the way to the right.",
			"As left front corner of the car aligns with front middle pole, turn the steering wheel all the way to the left.",
			"As the car is in parallel with the parking space, turn the steering wheel all the way to the left (two circles) to straighten the steering wheel.",
			"Park the car on condition that the car head keeps a proper distance from middle pole and does not collide with the pole. ",
			"Step 3: first backing up\nAs the car is started, turn the steering wheel all the way to the right.",
			"As left front corner of the car aligns with left front pole, turn the steering wheel three circles to the left.",
			"As the car is in parallel with the parking space, turn the steering wheel one circle to the right (to straighten the steering wheel).",
			"Park the car on condition that the car keeps a proper distance from rear middle pole.",
			"Step 4: second moving forward\nAs the car is started, turn the steering wheel one circle to the right.",
			"As left front corner of the car aligns with front middle pole, turn the steering wheel two circles to the left. ",
			"As the car is in parallel with the parking space, turn the steering wheel one circle to the right (to straighten the steering wheel).",
			"Park the car on condition that the car keeps a proper distance from front middle pole.",
			"Step 5: second backing up\nAs the car is started, turn the steering wheel one circle to the right.",
			"As rear wheels enter parking space A, turn the steering wheel two circles to the left.",
			"As the car is in parallel with the parking space, turn the steering wheel one circle to the right (to straighten the steering wheel).",
			"Park the car on condition that the rear part of the car keeps a proper distance from the bottom line.",
			"Step 6: leaving the parking space\nAs the car is started, turn the steering wheel one circle to the left.",
			"As the car aligns with No. 2 and 3 poles, turn the steering wheel one circle to the right to straighten the steering wheel. ",
			"As the car moves out of the parking space entirely, turn the steering wheel two circles to the left (to straighten the steering wheel).",
			"As the car is almost in parallel with the side line, adjust the direction and drive the car forward. ",
			"When the car is in parallel with the side line, straighten the steering wheel and park the car.",
			"Step 7: entering the parking space again\nApply the reverse gear and loosen the clutch pedal to the state of clutch linkage.",
			"Look at left rear part. When No. 3 pole almost superposes No. 4 pole, turn the steering wheel two circles to the left (two circles).",
			"As the car is in parallel with the side line, straighten the steering wheel.",
			"After the head of the car\nenters the parking space, park the car.",
			"Step 8: leaving the parking space again",
			"As the center of right rear door passes by No. 1 pole, turn the steering wheel all the way to the right.",
			"As the car is in parallel with the side line, adjust the direction and drive the car forward. ",
			"Straighten the steering wheel and park the car.",
			"In this way, the task is fulfilled."};
		// Five entries for the S bend. Distances to the road edge are given as 0.5m within the
		// text.
		m_Tip_STypeText = new string[]{
			"Slow down before entering the bend. Keep the car about 0.5m from right side of the road.",
			"Adjust the direction to make the car enter the bend along right side of the road. Drive the car at a low speed. Turn the steering wheel to the left to make the car move along left side.",
			"As the car enters the second bend, keep left wheels 0.5m away from the edge line and adjust the direction properly.",
			"As the car moves out of the bend, turn the steering wheel back and drive the car straightly.",
			"In this way, the task is fulfilled."};

		// A single two-entry array rather than one per road level: a start prompt, then a
		// completion line. The typographic quotes around "continue" need an encoding that
		// preserves them.
		m_Tip_RoadText = new string[]{ "Click “continue” to start demonstration.", "The demonstration of this level is completed." };
	}
	/// <summary>
	/// Fills one list of general failure messages and seven lists specific to particular items or
	/// road levels.
	/// </summary>
	protected override void initFailMessage ()
	{
		// Ten general messages covering time limit, stopping, collision, bridge, bumping,
		// reversing, route, solid line, repeated moves and side line. None of them names a
		// specific site.
		m_fail_message_common = new string[]{
			"Time is up.",
			"Do not stop the car as it is moving.",
			"The car collides with something.",
			"The car fails to pass by the bridge as per requirements.",
			"The car fluctuates excessively. Please drive it stably.",
			"Do not back up the car as it is moving.",
			"Keep the car move along the marked route.",
			"Do not make any wheel roll over or cross the real line.",
			"Get to the appointed location at a time. Repeated going forward or backing up is not allowed！",
			"A wheel rolls over the side line."
		};
		// Three messages specific to slope starting and parking, all about where and whether the
		// car stopped.
		m_fail_message_rampstart = new string[]{
			"The parking location is wrong.",
			"The car is not parked as per requirements.",
			"The car is not stopped as it passes by the parking location."
		};
		// Two messages for the speed-limited gates: gate order and hitting a column.
		m_fail_message_limmitwide = new string[]{
			"You must pass by the three gates in sequence. ",
			"The car collides with a column. "
		};
		// Four messages for the discus course: touching a discus, discus order, reversing and
		// stopping midway.
		m_fail_message_cakeroad = new string[]{
			"Do not make any wheel roll over a discus.",
			"The car must pass by each discus in sequence. ",
			"Do not back up the car.",
			"Do not stop the car midway but pass by all discuses at a time."
		};
		// Four messages for the gear-shift distance test. Two end with a period followed by a
		// full-width exclamation mark, which is part of the stored text.
		m_fail_message_meters = new string[]{
			"Please gear up in sequence.",
			"Please gear down in sequence.！",
			"You fail to gear up or down.！",
			"Do not back up the car."
		};
		// Thirteen messages. The first six are left/right pairs at adjacent positions: enter at
		// 0/1, leave at 2/3 and turn at 4/5. Most end with a full-width rather than an ASCII
		// exclamation mark.
		m_fail_message_reverse = new string[]{
			"Enter from left parking space！",
			"Enter from right parking space！",
			"Leave the parking space from left side！",
			"Leave the parking space from right side！",
			"Make a turn to the left！",
			"Make a turn to the right！",
			"You fail to drive the car to the appointed location after driving the car forward twice and backing up the car twice.！",
			"A wheel rolls over the side line！",
			"Please back up the car to the parking space!",
			"Please park the car well first before driving it to the parking space！",
			"Please back up the car to the parking space at a time！",
			"Do not leave the parking space before driving the car to another parking space！",
			"A wheel rolls over the middle line！"
		};
		// Three messages for level 6. The last one covers the overtaken car reaching the end point
		// first.
		m_fail_message_level6 = new string[]{
			"The car moves out of the road.",
			"The car collides with the car to be overtaken.",
			"The car to be overtaken gets to the end point first！"
		};
		// Four messages for level 8: red light, middle line, leaving the road and collision.
		m_fail_message_level8 = new string[]{
			"The red light is on. Stop the car. ",
			"The car cannot roll over the middle line.",
			"The car moves out of the road.",
			"The car collides with a car."
		};
	}
	/// <summary>
	/// Fills the one array of gear and pedal warnings.
	/// </summary>
	protected override void initWarnMessage ()
	{
		// Five warnings: clutch use when shifting, reverse gear while moving forward, forward gear
		// while moving backwards, starting gear, and selecting a gear before pressing the
		// throttle.
		m_warn_message = new string[]{
			"Please depress the clutch pedal as you shift a gear.",
			"You cannot apply the reverse gear because the car is moving forward. Stop the car first and then apply the reverse gear.",
			"You cannot apply a forward gear because the car is moving backwards. Stop the car first and then apply a forward gear.",
			"Pleast start the car in the first or second gear.",
			"Apply a forward(the reverse) gear firsr and then step on the gas"
		};
	}
	/// <summary>
	/// Sets the labels for the written quiz: result words, a percentage label and answer-feedback
	/// strings.
	/// </summary>
	protected override void initWrittenText ()
	{
		// The same word is assigned to m_written_answer_right as well. Being separate fields, the
		// two can be changed independently.
		m_written_correct = "Correct";
		m_written_error = "Error";
		m_written_percent = "Precent";

		m_written_answer_right = "Correct";
		// This string holds the error word plus the lead-in "The right answer is:" with its colon,
		// but no answer text itself.
		m_written_answer_error = "Error;The right answer is:";
		m_written_answer_single = "";
		m_written_answer_multi = "";
	}
	/// <summary>
	/// Sets the profile labels: two gender options and the avatar-selection heading.
	/// </summary>
	protected override void initOther ()
	{
		m_text_boy = "Male";
		m_text_girl = "Female";
		m_text_choose_head = "Selection of avatar";
	}
}
