/*
 * Referees a parking exercise each LateUpdate: it derives the car's signed forward speed and
 * travel direction, reports a line foul or else advances a three-step state machine START, INTO,
 * OUTEND, and hands fouls and completion to MainControl. Start resolves the car, its four wheels
 * and the parking lot's lines, benchmark markers, carin area and out position by scene names, so
 * those objects must exist. changeNum latches the first direction change within a state; after it,
 * driving the other way is foul 108.
 */
using System;
using UnityEngine;

[Serializable]
public class SideBearingCarMove : MonoBehaviour
{
	public Transform playerCar;
	
	public Transform parking;
	
	public Transform parkingLineF;

    public Transform parkingLineB;

    public Transform parkingLineL;

    public Transform parkingLineR;

    public ObjectTrigger lineFTrigger;

    public ObjectTrigger lineBTrigger;

    public ObjectTrigger lineLTrigger;

    public ObjectTrigger lineRTrigger;

    public ObjectTrigger carinTrigger;

    public ObjectTrigger endofParkingTrigger;
	
	public Transform benchmarkingFL;
	
	public Transform benchmarkingFR ;
	
	public Transform benchmarkingRL ;
	
	public Transform benchmarkingRR ;
	
	public ObjectCollision benchmarkingFLCollisition;
	
	public ObjectCollision benchmarkingFRCollisition;
	
	public ObjectCollision benchmarkingRLCollisition;
	
	public ObjectCollision benchmarkingRRCollisition;
	
	public Transform outposition;
	
	public ObjectTrigger outcartrigger;
	
	public MainControl mainControl;
	
	public Wheel carWheelFR;
	
	public Wheel carWheelFL;
	
	public Wheel carWheelRR;
	
	public Wheel carWheelRL;
	
	/// <summary>
	/// WAIT until the first START frame; LateUpdate itself only flips between FORWARD and BACK.
	/// </summary>
	public CARDIRECTION carDirection;
	
	/// <summary>
	/// Velocity projected on the car's forward axis: positive when driving forward, negative when
	/// reversing.
	/// </summary>
	public float currentSpeed;
	
	public SIDEBEARINGSTATE gameState;
	
	public Transform carintransform;
	
	/// <summary>
	/// 0 until the expected direction change in INTO or OUTEND; reset on leaving INTO and in
	/// GameReStart.
	/// </summary>
	public int changeNum;
	
	public SideBearingCarMove()
	{
		this.carDirection = CARDIRECTION.WAIT;
	}
	
	public virtual void Start()
	{
		if (!this.playerCar)
		{
			this.playerCar = GameObject.Find("PlayerCar").transform;
		}
		
		Debug.Log("playerCar = " + this.playerCar);
		// Wheels are read in intoParking to test which collider each one stands on.
		this.carWheelFR = (Wheel)this.playerCar.FindChild("Cardisplay/car_out/wheelFR").GetComponent(typeof(Wheel));
        this.carWheelFL = (Wheel)this.playerCar.FindChild("Cardisplay/car_out/wheelFL").GetComponent(typeof(Wheel));
        this.carWheelRR = (Wheel)this.playerCar.FindChild("Cardisplay/car_out/wheelRR").GetComponent(typeof(Wheel));
        this.carWheelRL = (Wheel)this.playerCar.FindChild("Cardisplay/car_out/wheelRL").GetComponent(typeof(Wheel));
		
		if (!this.parking)
		{
			this.parking = GameObject.Find("Parking").transform;
		}
		
		Debug.Log("parking = " + this.parking);
		if (!this.parkingLineF)
		{
			this.parkingLineF = this.parking.FindChild("LineF");
		}
		
		Debug.Log("parkingLineF = " + this.parkingLineF);
		this.lineFTrigger = (ObjectTrigger)this.parkingLineF.GetComponent(typeof(ObjectTrigger));
		Debug.Log("lineFTrigger = " + this.lineFTrigger + " ssssssfffffffffffffffffffffffffffff");
		if (!this.parkingLineB)
		{
			this.parkingLineB = this.parking.FindChild("LineB");
		}
		
		Debug.Log("parkingLineB = " + this.parkingLineB);
		this.lineBTrigger = (ObjectTrigger)this.parkingLineB.GetComponent(typeof(ObjectTrigger));
		if (!this.parkingLineR)
		{
			this.parkingLineR = this.parking.FindChild("LineR");
		}
		
		Debug.Log("parkingLineR = " + this.parkingLineR);
		this.lineRTrigger = (ObjectTrigger)this.parkingLineR.GetComponent(typeof(ObjectTrigger));
		if (!this.parkingLineL)
		{
			this.parkingLineL = this.parking.FindChild("LineL");
		}
		
		Debug.Log("parkingLineL = " + this.parkingLineL);
		this.lineLTrigger = (ObjectTrigger)this.parkingLineL.GetComponent(typeof(ObjectTrigger));
		
		if (!this.benchmarkingFL)
		{
			this.benchmarkingFL = this.parking.FindChild("BenchmarkingFL");
		}
		
		Debug.Log("benchmarkingFL = " + this.benchmarkingFL);
		this.benchmarkingFLCollisition = (ObjectCollision)this.benchmarkingFL.GetComponent(typeof(ObjectCollision));
		if (!this.benchmarkingFR)
		{
			this.benchmarkingFR = this.parking.FindChild("BenchmarkingFR");
		}
		
		Debug.Log("benchmarkingFR = " + this.benchmarkingFR);
		this.benchmarkingFRCollisition = (ObjectCollision)this.benchmarkingFR.GetComponent(typeof(ObjectCollision));
		if (!this.benchmarkingRL)
		{
			this.benchmarkingRL = this.parking.FindChild("BenchmarkingRL");
		}
		
		Debug.Log("benchmarkingRL = " + this.benchmarkingRL);
		this.benchmarkingRLCollisition = (ObjectCollision)this.benchmarkingRL.GetComponent(typeof(ObjectCollision));
		if (!this.benchmarkingRR)
		{
			this.benchmarkingRR = this.parking.FindChild("BenchmarkingRR");
		}
		
		Debug.Log("benchmarkingRR = " + this.benchmarkingRR);
		this.benchmarkingRRCollisition = (ObjectCollision)this.benchmarkingRR.GetComponent(typeof(ObjectCollision));
		
		// Always looked up, overwriting any inspector value.
		this.carintransform = this.parking.FindChild("carin");
		this.carinTrigger = (ObjectTrigger)this.carintransform.GetComponent(typeof(ObjectTrigger));
		
		if (!this.outposition)
		{
			this.outposition = this.parking.FindChild("OutPosition");
		}
		
		Debug.Log("outposition = " + this.outposition);
		this.outcartrigger = (ObjectTrigger)this.outposition.GetComponent(typeof(ObjectTrigger));
		this.gameState = SIDEBEARINGSTATE.START;
		
		// Found by object name, unlike the tag lookup in CarCollision.
		this.mainControl = (MainControl)GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
	}
	
	public virtual void LateUpdate()
	{
		// The ±0.5 band keeps small jitters from flipping direction: FORWARD stays at speed -0.3
		// and becomes BACK at -0.6; BACK becomes FORWARD only above 0.5.
		this.currentSpeed = Vector3.Dot(this.playerCar.rigidbody.velocity, this.playerCar.transform.forward);
		switch (this.carDirection)
		{
			case CARDIRECTION.FORWARD:
				if (!(this.currentSpeed >= -0.5f))
				{
                    this.carDirection = CARDIRECTION.BACK;
				}
				
				break;
			case CARDIRECTION.BACK:
				if (!(this.currentSpeed <= 0.5f))
				{
                    this.carDirection = CARDIRECTION.FORWARD;
				}
				
				break;
		}
		
        // Touching the front, right or back line reports foul 109 and skips the state step for
        // that frame; the left line's trigger is not consulted.
        if (lineFTrigger.isTrigging)
		{
			playerFoul(109);
        }
        else if(lineRTrigger.isTrigging)
        {
            playerFoul(109);
        }
        else if(lineBTrigger.isTrigging)
        {
            playerFoul(109);
        }
        else
        {
			switch (this.gameState)
			{
				case SIDEBEARINGSTATE.START:
					this.stateStart();
					break;
				case SIDEBEARINGSTATE.INTO:
					this.intoParking();
					break;
				case SIDEBEARINGSTATE.OUTEND:
					this.playerOutParking();
					break;
				
			}
        }
	}
	
	public virtual void stateStart()
	{
		// Reversing faster than 0.5 before entering is foul 108; otherwise direction is forced to
		// FORWARD, so WAIT ends here.
		if (!(this.currentSpeed >= -0.5f))
		{
            playerFoul(108);
		}
		else
		{
			this.carDirection = CARDIRECTION.FORWARD;
		}
		
		// Moves to INTO once the out trigger's isTriged flag is set and forward speed is below
		// 0.5, e.g. stopped or reversing.
		if (this.outcartrigger.isTriged && !(this.currentSpeed >= 0.5f))
		{
			Debug.Log("gameState =  INTO@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
			this.gameState = SIDEBEARINGSTATE.INTO;
		}
	}
	
	public virtual void intoParking()
	{
		// The first frame with BACK sets the latch; from then on moving forward above 0.5 is foul
		// 108, reported on every such frame.
		if (this.carDirection == CARDIRECTION.BACK && this.changeNum == 0)
		{
			Debug.Log("BACK!@@@@@@@@@@@@@@@@@@@@@@@");
			this.changeNum = 1;
		}
		
		if (this.changeNum == 1 && !(this.currentSpeed <= 0.5f))
		{
			playerFoul(108);
		}

        // All four wheels must rest on the carin collider; the null checks stop a wheel that hits
        // nothing from matching a missing collider.
        if (carWheelFR.hitDown.collider != null && carWheelFL.hitDown.collider != null && carWheelRR.hitDown.collider != null && carWheelRL.hitDown.collider != null && carWheelFR.hitDown.collider == carintransform.collider && carWheelFL.hitDown.collider == carintransform.collider && carWheelRR.hitDown.collider == carintransform.collider && carWheelRL.hitDown.collider == carintransform.collider)
        {
			((ParkingCube)GameObject.Find("CubeMark").GetComponent(typeof(ParkingCube))).carPassArrow();
			this.gameState = SIDEBEARINGSTATE.OUTEND;
			// Cleared so playerOutParking's latch waits for its own change to FORWARD.
			this.changeNum = 0;
			Debug.Log("outend!!!!#################################");
			return;
        }
        
	}
	
	public virtual void playerOutParking()
	{
		if (this.carDirection == CARDIRECTION.FORWARD && this.changeNum == 0)
		{
			this.changeNum = 1;
		}

        // After the latch, reversing faster than 0.5 is foul 108.
        if (changeNum == 1 && !(this.currentSpeed >= -0.5f))
        {
            playerFoul(108);
        }
        // gameState is not changed here, so levelUp is called on each frame the trigger reports
        // isTrigging.
        if (outcartrigger.isTrigging)
        {
            levelUp();
        }
	}
	
	/// <summary>
	/// The state, the direction latches and the out trigger's visit start again.
	/// </summary>
	public virtual void GameReStart()
	{
		this.gameState = SIDEBEARINGSTATE.START;
		this.changeNum = 0;
		this.carDirection = CARDIRECTION.WAIT;
		// Without this, START would move to INTO on the first slow frame.
		this.outcartrigger.isTriged = false;
	}
	
	public virtual void playerFoul(int index)
	{
		// Codes 108 and 109 are passed through to MainControl.OnCrash unchanged.
		Debug.Log("playerFoul index = " + index);
		mainControl.OnCrash(index);
	}
	
	public virtual void levelUp()
	{
		mainControl.OnLevelUP();
	}
	
}
