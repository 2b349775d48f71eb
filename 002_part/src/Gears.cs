/*
 * Holds the current GearState, which GearControl reads and rewrites, starting at the centre
 * neutral. It forwards each touch and drag gesture to the GearControl on its first child.
 */
using UnityEngine;
public class Gears : MonoBehaviour {
    public GearState gear;    
	public GearControl gearControl;	

	virtual public void  Start (){
		gear = GearState.NULLGEAR;
		
		if(!gearControl)
			gearControl= (GearControl) transform.GetChild(0).transform.GetComponent(typeof(GearControl));
	}

    public virtual void  On_TouchDown ( Gesture gesture  ) => gearControl.On_TouchDown(gesture);

    public virtual void  On_TouchUp ( Gesture gesture  )=> gearControl.On_TouchUp(gesture);

	public virtual void  On_DragStart ( Gesture gesture  ) => gearControl.On_DragStart(gesture);

	public virtual void  On_Drag ( Gesture gesture  ) => gearControl.On_Drag(gesture);

    public virtual void  Main (){		
	}
}
