/*
 * Referees a two-entry garage parking exercise for the player car as a stage machine that Update
 * drives. After the first 20 frames, each frame it counts the car's switches between driving
 * forward and reversing, then runs the update method for the current levelStage. Each stage update
 * reads the start-plane, parking-end and garage line flags. It then either moves on through the
 * next stage's Init method or reports an indexed foul through playerFoul. A foul or a finished
 * level sets isOver, which stops all checks until GameReStart resets the stage, counter, direction
 * and frame delay.
 */
using System;
using UnityEngine;

//INTOGARAGE
//BACK 
//FORWARD1
//BACK1
//FORWARD2 
//BACK2
//OUTGARAGE
//INTOGARAGE2
//OUTGARAGE2
//BACKSTART
[Serializable]
public class CarMove : MonoBehaviour
{
    public Transform      playerCar;
    public Transform      garage;
    public Transform      startPlane;
    public StartPlane     startPlaneComponent = null;
    public Transform      parkingEnd;
    public CarParkingTrigger    parkingEndComponent;
    public MyMainCamera   mainCamera   = null;
    public MainControl    mainControl  = null;

    /// <summary>
    /// Start overwrites all of these trigger fields from the children of Ku, so values set in the
    /// inspector are replaced.
    /// </summary>
    public ObjectTrigger   KULTrigger           = null;
    public ObjectTrigger   KURTrigger           = null;
    public ObjectTrigger   LineCTrigger         = null;
    public ObjectTrigger   LineDTrigger         = null;
    public ObjectTrigger   LineETrigger         = null;
    public ObjectTrigger   LineFTrigger         = null;
    public ObjectTrigger   LineLTrigger         = null;
    public ObjectTrigger   LineRTrigger         = null;
    public ObjectTrigger   RTopTrigger          = null;
    public ObjectTrigger   turnLeftCubeTrigger  = null;
    public ObjectTrigger   turnRightCubeTrigger = null;


    /// <summary>
    /// Set by playerFoul and levelUp. While it is true, Update returns before counting or checking
    /// anything.
    /// </summary>
    private bool      isOver = false;

    public LevelStage   levelStage;
    /// <summary>
    /// Counts every switch between FORWARD and BACK, and the stages key on its exact value. From
    /// the start, the first reverse makes it 1, the next forward 2, then 3, 4 and 5. The stages
    /// move on at 2 (FORWARDONE), 3, 4 and 5 (BACKTWO).
    /// </summary>
    public int          playerChangeDirectionNum = 0;
    /// <summary>
    /// Starts as FORWARD, so the first switch counted is into reverse.
    /// </summary>
    public CarDirection carDirection = CarDirection.FORWARD;

    /// <summary>
    /// Counts the first 20 Update calls, during which nothing is checked.
    /// </summary>
    int frameCount = 0;

    // Use this for initialization
    public virtual void Start()
    {
        // Each reference is looked up by scene name only when it is not already assigned. If a
        // named object is missing, the .transform access throws.
        if (!playerCar)
            playerCar = GameObject.Find("PlayerCar").transform;
        if (!startPlane)
            startPlane = GameObject.Find("CarParkingStart").transform;
        if (!startPlaneComponent)
            startPlaneComponent = (StartPlane)startPlane.GetComponent("StartPlane");
        if (!garage)
            garage = GameObject.Find("Ku").transform;
        if (!parkingEnd)
        {
            // The end marker is hidden and made a trigger only when it is found by name here, not
            // when it was assigned beforehand.
            parkingEnd = GameObject.Find("CarParkingEnd").transform;
            parkingEnd.collider.isTrigger = true;
            parkingEnd.renderer.enabled = false;
        }
        // Always looked up, even if mainControl was already set. playerFoul and levelUp report
        // through it.
        mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
        if (!parkingEndComponent)
            parkingEndComponent = (CarParkingTrigger)parkingEnd.GetComponent("CarParkingTrigger");
        if (!mainCamera)
            mainCamera = (MyMainCamera)GameObject.Find("MainCamera2").transform.GetComponent("MyMainCamera");

        // Each path names a child of the Ku object, which must carry an ObjectTrigger component.
        KULTrigger  = (ObjectTrigger)GameObject.Find("Ku/KUL").GetComponent(typeof(ObjectTrigger));
        KURTrigger  = (ObjectTrigger)GameObject.Find("Ku/KUR").GetComponent(typeof(ObjectTrigger));
        LineCTrigger= (ObjectTrigger)GameObject.Find("Ku/LineC").GetComponent(typeof(ObjectTrigger));
        LineDTrigger= (ObjectTrigger)GameObject.Find("Ku/LineD").GetComponent(typeof(ObjectTrigger));
        LineETrigger= (ObjectTrigger)GameObject.Find("Ku/LineE").GetComponent(typeof(ObjectTrigger));
        LineFTrigger= (ObjectTrigger)GameObject.Find("Ku/LineF").GetComponent(typeof(ObjectTrigger));
        LineLTrigger= (ObjectTrigger)GameObject.Find("Ku/LineL").GetComponent(typeof(ObjectTrigger));
        LineRTrigger= (ObjectTrigger)GameObject.Find("Ku/LineR").GetComponent(typeof(ObjectTrigger));
        RTopTrigger = (ObjectTrigger)GameObject.Find("Ku/RTop").GetComponent(typeof(ObjectTrigger));
        turnLeftCubeTrigger  = (ObjectTrigger)GameObject.Find("Ku/turnLeftCube").GetComponent(typeof(ObjectTrigger));
        turnRightCubeTrigger = (ObjectTrigger)GameObject.Find("Ku/turnRightCube").GetComponent(typeof(ObjectTrigger));

        levelStageStartInit();
    }
	
    //0,  KULLineRSign  撞KULLineR
    //1,  KULLineLSign  撞KULLineL
    //2,  KURLineRSign  撞KURLineR
    //3,  KURLineLSign  撞KURLineL
    //4,  KursignRight  撞KUR车位下方轮廓
    //5,  KursignLeft   撞KUL车位下方轮廓
    //6,  Reversesigna
    //7,  WDadjustment  车上(车直行，车身在竖线上，并且车前方在竖线外边)
    //8,               长按撞车
    //9,               倒退少于五次，不在E线外
    //10,              倒退超过两次，车尾没有入库
    //11,              按长按停车，但是仍在直线指示条上方
    //12,              车身斜过线
    // Update is called once per frame
    //  LineF
    //  LineE
    //  LineC
    //  LineD
    //  LineL
    //  LineR
    //  KUL
    //  KUR
    //  RTop
    //  turnLeftCube
    //  turnRightCube
    public virtual void Update()
	{
		if (frameCount < 20) {
			frameCount += 1;	
		}
		else {
			if(isOver)
				return;
			// Projects the rigidbody velocity onto the car's forward axis, giving a signed forward
			// speed: positive when driving forward, negative when reversing.
			float speed = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.forward);
			float speedRight = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.right);
			// The two thresholds leave a dead band from -0.5 to 0.5, so slow creeping does not
			// count as a switch. For example, a speed of -0.3 while FORWARD changes nothing, while
			// -0.6 sets BACK and adds one to the counter.
			if (speed > 0.5f && carDirection == CarDirection.BACK) {
				playerChangeDirectionNum += 1;
				carDirection = CarDirection.FORWARD;
			}
			if (speed < -0.5f && carDirection == CarDirection.FORWARD) {
				playerChangeDirectionNum += 1;
				carDirection = CarDirection.BACK;
			}
			// Only the current stage's update runs, and it may change levelStage for the next
			// frame. DEFAULT falls through and does nothing.
			switch (levelStage) {
			case LevelStage.START:
					levelStageStartUpdate();
					break;
			case LevelStage.INTOGARAGEONE:
					levelStageIntoGarageOneUpdate();
					break;
			case LevelStage.FORWARDONE:
					levelStageForwardOneUpdate();
					break;
			case LevelStage.BACKONE:
					levelStageBackOneUpdate();
					break;
			case LevelStage.FORWARDTWO:
					levelStageForwardTwoUpdate();
					break;
			case LevelStage.BACKTWO:
					levelStageBackTwoUpdate();
					break;
			case LevelStage.OUTGARAGEONE:
					levelStageOutGarageOneUpdate();
					break;
			case LevelStage.INTOGARAGETWO:
					levelStageIntoGarageTwoUpdate();
					break;
			case LevelStage.OUTGARAGETWO:
					levelStageOutGarageTwoUpdate();
					break;
			case LevelStage.BACKSTART:
					levelStageBackStartUpdate();
					break;
			default:
					break;
			}
		}
    }

    public virtual void levelStageStartInit()
    {

        levelStage               = LevelStage.START;
    }
    public virtual void levelStageStartUpdate()
    {
        // The car counts as having left the start area once none of the five start-plane flags is
        // set. Carout4 still being set at that point gives foul 8 instead.
        if (!startPlaneComponent.isCarin()
            && (!startPlaneComponent.isCarout1())
            && (!startPlaneComponent.isCarout2())
            && (!startPlaneComponent.isCarout3())
            && (!startPlaneComponent.isCarout4())
            )
            levelStageIntoGarageOneInit();
        else if (startPlaneComponent.isCarout4())
            playerFoul(8);
    }
    public virtual void levelStageIntoGarageOneInit()
    {

        levelStage               = LevelStage.INTOGARAGEONE;
    }
    public virtual void levelStageIntoGarageOneUpdate()
    {
        // Passing into the first garage is accepted only at exactly two direction switches. Any
        // count other than 1 gives foul 10, unless an earlier check has already matched. So a
        // count of 0 or 2 without the pass fails at once.
        if (isPassGeargeOne() && playerChangeDirectionNum == 2){
			levelStageForwardOneInit();
		} else if(LineRTrigger.isTrigging) {
			playerFoul(0);
		} else if(LineDTrigger.isTrigging){
			playerFoul(7);
		} else if(LineETrigger.isTrigging){
			playerFoul(9);
		} else if (LineCTrigger.isTrigging){
			playerFoul(7);
		} else if (playerChangeDirectionNum != 1) {
			playerFoul(10);
		}
    }
    public virtual void levelStageForwardOneInit()
    {

        levelStage               = LevelStage.FORWARDONE;
    }
    public virtual void levelStageForwardOneUpdate()
    {
        // The stage advances at the third switch, when the car starts reversing again. The line
        // checks run only while no switch has happened.
        if (playerChangeDirectionNum == 3)
            levelStageBackOneInit();
		else if(LineDTrigger.isTrigging){
			playerFoul(7);
		} else if (LineCTrigger.isTrigging){
			playerFoul(7);
		} else if (LineFTrigger.isTrigging){
			playerFoul(7);
		} else if (LineLTrigger.isTrigging || LineRTrigger.isTrigging){
			playerFoul(11);
		}
    }
    public virtual void levelStageBackOneInit()
    {

        levelStage               = LevelStage.BACKONE;
    }
    public virtual void levelStageBackOneUpdate()
    {
        // This is a separate if, not an else. In the frame that moves to FORWARDTWO, the line
        // checks below still run and can still foul.
        if (playerChangeDirectionNum == 4)
            levelStageForwardTwoInit();
        if (LineDTrigger.isTrigging)
            playerFoul(7);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
        else if (LineLTrigger.isTrigging || LineRTrigger.isTrigging)
            playerFoul(11);
        else if (LineFTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void levelStageForwardTwoInit()
    {

        levelStage               = LevelStage.FORWARDTWO;
    }
    public virtual void levelStageForwardTwoUpdate()
    {
        // As in BACKONE, the switch to BACKTWO at count 5 does not skip this frame's line checks.
        if (playerChangeDirectionNum == 5)
            levelStageBackTwoInit();
        if (LineDTrigger.isTrigging)
            playerFoul(7);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
        else if (LineLTrigger.isTrigging || LineRTrigger.isTrigging)
            playerFoul(11);
        else if (LineFTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void levelStageBackTwoInit()
    {

        levelStage               = LevelStage.BACKTWO;
    }
    public virtual void levelStageBackTwoUpdate()
    {
		// The car must touch KUR, stay off LineE and still be in its fifth movement, which is a
		// reverse. Driving forward again raises the count above 5 and gives foul 6.
		if (KURTrigger.isTrigging && !LineETrigger.isTrigging && playerChangeDirectionNum == 5) {
			levelStageOutGarageOneInit();
		} else if(playerChangeDirectionNum > 5) {
            playerFoul(6);
            // Returning here skips the line checks, so foul 6 is the only one reported in that
            // frame.
            return;
        }
        if (LineDTrigger.isTrigging)
            playerFoul(7);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
        else if (LineLTrigger.isTrigging || LineRTrigger.isTrigging)
            playerFoul(11);
        else if (LineFTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void levelStageOutGarageOneInit()
    {

        levelStage               = LevelStage.OUTGARAGEONE;
    }
    public virtual void levelStageOutGarageOneUpdate()
    {
        // Reaching the parking-end marker starts the second garage entry. The cube and line checks
        // apply only until then.
        if (parkingEndComponent.istriged)
        {
            levelStageIntoGarageTwoInit();
        }
        else if (turnRightCubeTrigger.isTrigging)
        {
			playerFoul(4);
        }
        else if (LineDTrigger.isTrigging)
            playerFoul(7);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
        else if (LineRTrigger.isTrigging)
            playerFoul(2);
        else if (LineFTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void levelStageIntoGarageTwoInit()
    {

        levelStage               = LevelStage.INTOGARAGETWO;
    }
    public virtual void levelStageIntoGarageTwoUpdate()
    {
        // RTop must be reached without LineR being touched in the same frame.
        if (!LineRTrigger.isTrigging && RTopTrigger.isTrigging)
        {
            levelStageOutGarageTwoInit();
        }
        else if (LineLTrigger.isTrigging)
            playerFoul(1);
        else if (LineETrigger.isTrigging)
            playerFoul(12);
        else if (LineDTrigger.isTrigging)
            playerFoul(7);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void levelStageOutGarageTwoInit()
    {

        levelStage               = LevelStage.OUTGARAGETWO;
    }
    public virtual void levelStageOutGarageTwoUpdate()
    {
        // Getting back to the start area completes the level. Camera control returns to AUTO and
        // the stage becomes BACKSTART; the line checks are then skipped.
        if (startPlaneComponent.isCarin())
        {
            levelUp();
            mainCamera.cameraMode = CAMERAMODE.AUTO;
            levelStage            = LevelStage.BACKSTART;
        }
        else if (LineLTrigger.isTrigging)
            playerFoul(3);
        else if (turnLeftCubeTrigger.isTrigging)
            playerFoul(5);
        else if (LineETrigger.isTrigging)
            playerFoul(7);
        else if (LineDTrigger.isTrigging)
            playerFoul(12);
        else if (LineCTrigger.isTrigging)
            playerFoul(7);
    }
    public virtual void leveStageBackStartInit()
    {

        levelStage               = LevelStage.BACKSTART;
    }
    public virtual void levelStageBackStartUpdate()
    {
        // BACKSTART waits until the camera is switched to HANDLE, then parks the machine in
        // DEFAULT, which Update ignores. This runs only while isOver is false.
        if (mainCamera.cameraMode == CAMERAMODE.HANDLE)
            levelStage = LevelStage.DEFAULT;
    }


    public virtual bool isPassGeargeOne()
    {
		// True while KUL reports contact and LineL does not.
		return (KULTrigger.isTrigging && !LineLTrigger.isTrigging);
    }

    /// <summary>
    /// Sets the stage back to START and starts the run again as Start does: not over, no direction
    /// change counted, facing FORWARD, and 20 frames before any check.
    /// </summary>
    public virtual void GameReStart()
    {
        levelStageStartInit();
        isOver = false;
        playerChangeDirectionNum = 0;
        carDirection = CarDirection.FORWARD;
        frameCount = 0;
    }

    public virtual void playerFoul(int index)
    {
        // The index goes straight to OnCrash. Setting isOver after it stops any further stage
        // checks.
        mainControl.OnCrash(index);
        isOver = true;
    }

    public virtual void levelUp()
    {
        // Setting isOver after reporting the level stops further checks, just as a foul does.
        mainControl.OnLevelUP();
		isOver = true;
    }
}
