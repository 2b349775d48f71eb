/*
 * Turns touch drags on an on-screen gear stick into manual gear changes for the player car. A drag
 * start records a world point through the control camera. Each drag frame measures the offset from
 * that point, and the first offset past moveMin on its dominant axis becomes one LEFT, RIGHT, UP
 * or DOWN step for moveGear. After that step, canDraged blocks further steps until touch-up.
 * moveGear walks the gate whose state lives in the parent Gears component, refuses gears that go
 * against the car's travel direction, reports the new target to ScreentInput and nudges the
 * stick's local position.
 */
using UnityEngine;

public class GearControl : MonoBehaviour {
private Gears gears; //range from gear control
private Camera cam; //control camera
private Vector3 startPosition; //gear stick's start position
private Vector3 dragStartPosition; //world position where the drag started

public ClutchDrag clutchdrag;
/// <summary>
/// Sideways step between gate columns, applied to local x: LEFT subtracts it and RIGHT adds it, so
/// with -0.36 a LEFT move raises x by 0.36.
/// </summary>
private float maxX = -0.36f;//the boder of maximum
/// <summary>
/// Forward/back step applied to local z, not y: UP adds it and DOWN subtracts it, so with -0.26 an
/// UP move lowers z by 0.26.
/// </summary>
private float maxY = -0.26f;//the maximum of height
private bool isDraged; //whether it is draged

private bool isSuccessfulHang;//whether it is extend to front
public ScreentInput screenInput;
public Transform playerCar;
/// <summary>
/// One-shot latch, cleared once getDirection makes a decision and set again on touch-up or Restart,
/// so one touch gives at most one shift.
/// </summary>
public bool canDraged;


/// <summary>
/// Minimum offset on either axis, in world units on the depth-5 plane used by the drag handlers,
/// before a drag counts as a move.
/// </summary>
public float moveMin =0.2f; //touch the plane value

	// Use this for initialization
	virtual public void  Start () {
		Debug.Log("GearControl");
		// Gears lives on the parent, while Gears.Start looks for this component on its own first
		// child, so the two link up from either side.
		if(!gears) 
			gears = (Gears) transform.parent.GetComponent(typeof(Gears)); 
		
		   if(!playerCar){
			// The car is looked up by name, and the second name is tried only when the first is
			// absent; moveGear reads this car's rigidbody velocity.
			GameObject playerobj = GameObject.Find("PlayerCar");
			if(!playerobj)
				playerobj = GameObject.Find("myCar");
			playerCar = playerobj.transform;
		 }
		cam = GameObject.FindGameObjectWithTag("ControlCamera").camera;//control camera
		
		if(!screenInput) screenInput = (ScreentInput) GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
		
		if(!clutchdrag) clutchdrag =(ClutchDrag) transform.root.GetComponentInChildren(typeof(ClutchDrag));
		// Captured once here; Restart snaps back to it, and the confine methods measure their
		// bounds from it.
		startPosition = transform.localPosition;

		// Target 1 is the neutral value, which matches the NULLGEAR state that Gears.Start sets.
		screenInput.setTargetGear(1);
		
		canDraged = true;
	}

	public virtual void  On_TouchDown ( Gesture gesture  ){
		isDraged = true;
			
		gameObject.renderer.material.color=new Color(0.5f,0.5f,0.5f);   
	}
	public virtual void  On_TouchUp ( Gesture gesture  ){
		isDraged =false;

		gameObject.renderer.material.color=new Color(1,1,1);

		// Re-arms shifting, so the next drag in a new touch can make one more move.
		canDraged = true;
	}
	public virtual void  On_DragStart ( Gesture gesture  ){
		// Drag start and drag points use the same depth of 5, so their difference is a world
		// offset that can be compared with moveMin.
		dragStartPosition = cam.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y, 5));

	}
	public virtual void  On_Drag ( Gesture gesture  ){
		getDirection(cam.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y,5)));
	
	}
	public virtual void  getDirection (Vector3 position  ){
		Vector3 dragOffset = new Vector3();
		dragOffset = position - dragStartPosition;
				
			// Once a move has been made in this touch, nothing further happens.
			if(!canDraged) return;
				{
				if(Mathf.Abs(dragOffset.x) >= moveMin ||  Mathf.Abs(dragOffset.y) >= moveMin)
				{
						// The larger axis wins and ties go horizontal. For example, (0.3, 0.1)
						// gives RIGHT and (0.1, -0.25) gives DOWN, while (0.1, 0.1) does nothing
						// because neither axis reaches 0.2.
						if(Mathf.Abs(dragOffset.x) >= Mathf.Abs(dragOffset.y))
						{
							if(dragOffset.x > 0)
							{
								moveGear(DIRECTION.RIGHT);
							}
						else
							{
								moveGear(DIRECTION.LEFT);
							}
						}
						else
						{
							if(dragOffset.y > 0)
								{
									// Vertical moves need clutchdrag.canChangeGear(), and without
									// it warning 0 is shown instead; sideways moves between
									// neutral columns skip this check.
									if(clutchdrag.canChangeGear())//if hanging
										moveGear(DIRECTION.UP);
									else ToolTip(0);
								}
						else{
								if(clutchdrag.canChangeGear())//if hanging
									moveGear(DIRECTION.DOWN);
									else ToolTip(0);
								}
						}
						// This is set even when the move was refused or matched no case in
						// moveGear, so a refused drag still uses up the touch.
						canDraged = false;
					}
				}
	}


	public virtual void  moveGear ( DIRECTION direc  ){
		float speed = 0;
		// Forward component of velocity: positive while moving forward, negative in reverse. The
		// checks below use a ±0.1 band, so a nearly stopped car can take any gear.
		speed = Vector3.Dot(playerCar.transform.rigidbody.velocity, playerCar.transform.forward) ;
		// UP from a neutral column engages ONE, THREE or FIVE (targets 2, 4, 6), and UP from TWO,
		// FOUR or R returns to that column's neutral. ScreentInput targets run R=0, neutral=1 and
		// gear n=n+1.
		if (direc == DIRECTION.UP) {
			if (gears.gear == GearState.NULLLEFT) {
				// Entering a forward gear while rolling backward faster than 0.1 is refused with
				// warning 2, and the state is left unchanged.
				if (speed < -0.1f) {  //back and front   speed< -0.1f back
					ToolTip(2);
			} else {
					gears.gear = GearState.ONE;

					screenInput.setTargetGear(2);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z+ maxY);
				}	
			} else if (gears.gear == GearState.NULLGEAR) {
				if (speed < -0.1f) { 
					ToolTip(2);
			} else {
					gears.gear = GearState.THREE;

					screenInput.setTargetGear(4);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + maxY);
				}
			} else if (gears.gear == GearState.NULLRIGHT) {
				if (speed < -0.1f) { 
					ToolTip(2);
			} else {
					gears.gear = GearState.FIVE;

					screenInput.setTargetGear(6);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + maxY);
				}
			} else if (gears.gear == GearState.TWO) {
				// Going from a gear back to neutral has no speed check.
				gears.gear = GearState.NULLLEFT;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + maxY);
			} else if (gears.gear == GearState.FOUR) {
				gears.gear = GearState.NULLGEAR;
				
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + maxY);
			} else if (gears.gear == GearState.R) {
				gears.gear = GearState.NULLRIGHT;
				
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + maxY);
			}
		} else if (direc == DIRECTION.DOWN) {
			if (gears.gear == GearState.ONE) {
				gears.gear = GearState.NULLLEFT;

				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z- maxY);
			} else if (gears.gear == GearState.THREE) {
				gears.gear = GearState.NULLGEAR;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - maxY);

			} else if (gears.gear == GearState.FIVE) {
				gears.gear = GearState.NULLRIGHT;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - maxY);
			} else if (gears.gear == GearState.NULLLEFT)
				{
				if (speed < -0.1f) { 
					ToolTip(2);
			} else {
					gears.gear = GearState.TWO;

					screenInput.setTargetGear(3);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - maxY);
				}
			}else if (gears.gear == GearState.NULLGEAR){
				if (speed < -0.1f) { 
					ToolTip(2);
			} else {                                     
					gears.gear = GearState.FOUR;

					screenInput.setTargetGear(5);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - maxY);
				}
			} else if(gears.gear == GearState.NULLRIGHT){
				// Reverse is the only gear guarded against forward motion; above 0.1 forward speed
				// it shows warning 1.
				if (speed > 0.1f) {  
					ToolTip(1);
			} else {
					gears.gear = GearState.R;
					screenInput.setTargetGear(0);

					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - maxY);
				}
			}
		} else if (direc == DIRECTION.LEFT) {
			if (gears.gear == GearState.NULLGEAR) {
				gears.gear = GearState.NULLLEFT;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x - maxX, transform.localPosition.y, transform.localPosition.z);
			} else if (gears.gear == GearState.NULLRIGHT) {
				gears.gear = GearState.NULLGEAR;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x - maxX, transform.localPosition.y, transform.localPosition.z);
			}
			} else if (direc == DIRECTION.RIGHT) {
			if (gears.gear == GearState.NULLGEAR) {
				gears.gear = GearState.NULLRIGHT;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x + maxX, transform.localPosition.y, transform.localPosition.z);
			} else if (gears.gear == GearState.NULLLEFT) {
				gears.gear = GearState.NULLGEAR;
					
				screenInput.setTargetGear(1);

				transform.localPosition = new Vector3(transform.localPosition.x + maxX, transform.localPosition.y, transform.localPosition.z);
			}
		}
  }

  /// <summary>
  /// Moves x by the drag offset, but snaps it to startPosition.x + maxX or startPosition.x - maxX
  /// when the result passes either value.
  /// </summary>
  public virtual void  confineX (Vector3 dragOffset  ){  //front end
		if (transform.localPosition.x + dragOffset.x > startPosition.x + maxX) {
			transform.localPosition = new Vector3(startPosition.x + maxX, transform.localPosition.y, transform.localPosition.z);

		} else if (transform.localPosition.x + dragOffset.x < startPosition.x - maxX) {
			transform.localPosition = new Vector3(startPosition.x - maxX, transform.localPosition.y, transform.localPosition.z);

		} else {
			transform.localPosition = new Vector3(transform.localPosition.x + dragOffset.x, transform.localPosition.y, transform.localPosition.z);
		}
  }

  /// <summary>
  /// Moves x by the offset while keeping it within 0.5 of the given column x, snapping to the
  /// nearer edge when it would leave that band.
  /// </summary>
  public virtual void  confx (Vector3 dragOffset , float x  ){  //cross
		if (transform.localPosition.x + dragOffset.x < x - 0.5f) {
			transform.localPosition = new Vector3(x - 0.5f, transform.localPosition.y, transform.localPosition.z);
		} else if (transform.localPosition.x + dragOffset.x > x + 0.5f) {
			transform.localPosition = new Vector3(x + 0.5f, transform.localPosition.y, transform.localPosition.z);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x + dragOffset.x, transform.localPosition.y, transform.localPosition.z);
		}
  }


  /// <summary>
  /// When y is within 0.5 of its start, x is bounded as in confineX and y takes the offset
  /// directly; otherwise y is clamped and confx holds x to the column passed in.
  /// </summary>
  public virtual void  confineY (Vector3 dragOffset , float position  ){  //the old table of gear
		if (transform.localPosition.y < startPosition.y + 0.5f) {  //position to put simulation
			if (transform.localPosition.y > startPosition.y - 0.5f) {
				if (transform.localPosition.x + dragOffset.x < startPosition.x - maxX) {
					transform.localPosition = new Vector3(startPosition.x - maxX, transform.localPosition.y, transform.localPosition.z);

				} else if (transform.localPosition.x + dragOffset.x > startPosition.x + maxX) {
					transform.localPosition = new Vector3(startPosition.x + maxX, transform.localPosition.y, transform.localPosition.z);

				} else {
					transform.localPosition = new Vector3(transform.localPosition.x + dragOffset.x, transform.localPosition.y, transform.localPosition.z);
				}
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + dragOffset.y, transform.localPosition.z);
				return;
			}
		}
		if (transform.localPosition.y + dragOffset.y > startPosition.z + maxY) {
			transform.localPosition = new Vector3(transform.localPosition.x, startPosition.z + maxY, transform.localPosition.z);
			confx(dragOffset , position);
		} else if (transform.localPosition.y + dragOffset.y < startPosition.z - maxY) {
			transform.localPosition = new Vector3(transform.localPosition.x, startPosition.z - maxY, transform.localPosition.z);
			confx(dragOffset , position);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + dragOffset.y, transform.localPosition.z);
			confx(dragOffset , position);
		}
  }


  /// <summary>
  /// Picks a column from the stick's current x, using the start column near the start and a shifted
  /// column in either side band. Elsewhere it clamps y to the start ±0.5 and bounds x with
  /// confineX.
  /// </summary>
  public virtual void  dragGear ( Vector3 position  ){
		Vector3 dragOffset = new Vector3();
		dragOffset = position - dragStartPosition;
			
		if (transform.localPosition.x >= startPosition.x - 0.5f && transform.localPosition.x <= startPosition.x + 0.5f) { //beneath to put the position of gear
			confineY(dragOffset,startPosition.x);
		} else if (transform.localPosition.x >= startPosition.x - maxX && transform.localPosition.x <= startPosition.x - (maxX - 1)) {
			confineY(dragOffset,startPosition.x - (maxX - 0.5f));
		} else if (transform.localPosition.x <= startPosition.x + maxX && transform.localPosition.x >= startPosition.x + (maxX - 1)) {
			confineY(dragOffset,startPosition.x + (maxX - 0.5f));
		} else if (transform.localPosition.y + dragOffset.y > startPosition.y + 0.5f) {
			transform.localPosition = new Vector3(transform.localPosition.x, startPosition.y + 0.5f, transform.localPosition.z);
			confineX(dragOffset);
		} else if (transform.localPosition.y + dragOffset.y < startPosition.y - 0.5f) {
			transform.localPosition = new Vector3(transform.localPosition.x, startPosition.y - 0.5f, transform.localPosition.z);
			confineX(dragOffset);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + dragOffset.y, transform.localPosition.z);
			confineX(dragOffset);
		}
  }

  /// <summary>
  /// Returns to the centre neutral whatever the speed, and also sets the clutch input to 1 on
  /// ScreentInput.
  /// </summary>
  public virtual void  Restart (){
		transform.localPosition = startPosition;
		
		gears.gear = GearState.NULLGEAR;

		screenInput.setTargetGear(1);
		screenInput.setClutchInput(1);
		canDraged = true;
  }


  /**********tool tips************/
  public virtual void  ToolTip ( int nIndex  ){
		// Warnings go by message to a GUI_Game object, and without one the call does nothing. The
		// indices used here are 0 for clutch not ready, 1 for reverse while moving forward and 2
		// for a forward gear while moving backward.
		if(GameObject.Find("GUI_Game"))
			GameObject.Find("GUI_Game").SendMessage("OnGameWarn", nIndex);
	}

      public virtual void  Main (){		
	}
}
