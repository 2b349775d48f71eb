/*
 * Handles double taps and drags on the car's left and right mirror faces to switch between the
 * driver camera and a mirror camera, and to tilt the chosen mirror frame. The current view is
 * shared with ChangeView through its static cameraPos, which On_DoubleTap reads, advances and
 * writes back. A drag runs through On_DragStart, which picks the frame and resets the totals, then
 * On_Drag, which tilts that frame, then On_DragEnd. The optional course object is told of each
 * view change and each finished mirror turn.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DoubleTap : MonoBehaviour
{
	public GameObject mainCamera;
	public GameObject cameraGroup;
	
	public GameObject incarCamera_leftmirror;
	public GameObject incarCamera_rightmirror;
	public GameObject incarCamera_driver;
	public GameObject incarCamera_driver0;
	public GameObject leftface;
	public GameObject rightface;
	
	public GameObject leftmirrorFrame;
	public GameObject rightmirrorFrame;
	
	[NonSerialized]
	public static bool IsDraged;
	
	private GameObject curMirrorFrame;
	
	private ChangeView changeViewScript;
	private float oldx;
	private float oldy;
	private float x;
	private float y;
	private float z;
	private float dx_total;
	private float dy_total;
	private int cameraPos;
	
	private float x0;
	private float y0;
	private float z0;
	[NonSerialized]
	public static bool initrotation;
	
	[NonSerialized]
	public static Quaternion localrotation_left;
	[NonSerialized]
	public static Quaternion localrotation_right;
	
	public GameObject code_courseObject;
	
	public DoubleTap()
	{		
	}
	
	static DoubleTap()
	{
	}
	
	public virtual void Start()
	{
		if(!initrotation)
		{
			Debug.Log("init of mirror rotation");
			localrotation_left = leftmirrorFrame.transform.rotation;
			localrotation_right = rightmirrorFrame.transform.rotation;
			initrotation = true;		
		}
		
		if(!code_courseObject)
			code_courseObject = GameObject.Find("iGUI_Study");
	}
	
	public virtual void On_DoubleTap(Gesture gesture)
	{
		changeViewScript = (ChangeView)GameObject.Find("changeView").GetComponent("ChangeView");
		// The values are 0 for a view with no mirror switching, 1 for the driver view, and 2 or 3
		// for the left or right mirror view.
		cameraPos = ChangeView.cameraPos;
		iGUI.iGUIImage mapImg = null;
		if(GameObject.Find("GUI_Game/BG_Map"))
			mapImg = ((iGUI.iGUIImage)(GameObject.Find("GUI_Game/BG_Map").GetComponent("iGUIImage")));
		
		switch (cameraPos){
		case 0:
			if(mapImg)
				mapImg.setEnabled(false);
			break;
		case 1:
			if (gameObject == leftface) {
				mainCamera.camera.enabled = false;
				
				// The whole camera group is switched off before one camera is switched on, and
				// only then is the group root turned back on, so the selected camera is the only
				// one that ends up active.
				cameraGroup.SetActiveRecursively(false);
				incarCamera_leftmirror.SetActiveRecursively(true);
				
				cameraGroup.SetActive(true);
				cameraPos = 2;
				leftmirrorFrame.SetActiveRecursively(true);
				rightmirrorFrame.SetActiveRecursively(false);
				if(code_courseObject)code_courseObject.SendMessage("ViewInMirrorCallBack");
			} 
			if (gameObject == rightface) {
				mainCamera.camera.enabled = false;
				
				cameraGroup.SetActiveRecursively(false);
				incarCamera_rightmirror.SetActiveRecursively(true);
				cameraGroup.SetActive(true);
				cameraPos = 3;
				leftmirrorFrame.SetActiveRecursively(false);
				rightmirrorFrame.SetActiveRecursively(true);
				if(code_courseObject)
					code_courseObject.SendMessage("ViewInMirrorCallBack");
			}
			if(mapImg)
				mapImg.setEnabled(false);
			Debug.Log("changeViewScript.carBoard="+changeViewScript.carBoard);
			// Both face branches fall through to here, so a double tap on any object in the driver
			// view also hides the car board.
			changeViewScript.carBoard.SetActiveRecursively(false);
			
			break;
		case 2:
		case 3:
			mainCamera.camera.enabled = false;
			
			cameraGroup.SetActiveRecursively(false);
			incarCamera_driver.SetActiveRecursively(true);
			incarCamera_driver0.SetActiveRecursively(true);
			cameraGroup.SetActive(true);
			cameraPos = 1;
			leftmirrorFrame.SetActiveRecursively(true);
			rightmirrorFrame.SetActiveRecursively(true);
			changeViewScript.carBoard.SetActiveRecursively(true);
			if(code_courseObject)code_courseObject.SendMessage("ViewBackToInCarCallBack");
		
			if(mapImg)
				mapImg.setEnabled(true);
			break;
		}
		ChangeView.cameraPos = cameraPos;
	}
	
	public virtual void On_DragStart(Gesture gesture)
	{
		// A drag already held by the wheel or a pedal takes priority, so the mirror ignores the
		// gesture.
		if(WheelDrag.isDraged)
			return;
		
		if(PadelDrag.isDraged)
			return;
		
			IsDraged = true;
		
			if (gameObject == leftface) {
				curMirrorFrame = leftmirrorFrame;
			} else if (gameObject == rightface) {
				curMirrorFrame = rightmirrorFrame;
			}
			
			oldx = gesture.position.x;
			oldy = gesture.position.y;
			// The totals limit how far a single drag can tilt the mirror, and this reset gives
			// each new drag its own range of ±0.2.
			dx_total = 0;
			dy_total = 0;
	}
	
	public virtual void On_Drag(Gesture gesture)
	{
		if(WheelDrag.isDraged)
			return;
		
		if(PadelDrag.isDraged)
			return;
		
		float dx;
		dx = default(float);
		float dy;
		dy = default(float);
		// Pixel movement is scaled by 0.003, so a 50-pixel move gives 0.15.
		dx = (gesture.position.x - oldx) * 0.003f;
		dy = (gesture.position.y - oldy) * 0.003f;
		
		// Only the larger axis of the move is used, so each step turns the mirror either sideways
		// around its forward axis or up and down around its right axis.
		if(Mathf.Abs(dx) > Mathf.Abs(dy))
		{
			dy = 0;
			// The step is clamped to the remaining range: with dx_total at 0.15 and dx at 0.09,
			// the sum of 0.24 cuts dx to 0.05 and leaves the total at 0.2.
			if (dx_total + dx >= 0.2f)
				dx = 0.2f - dx_total;
			else if(dx_total + dx <= -0.2f)
				dx = -0.2f - dx_total;
			curMirrorFrame.transform.RotateAround(curMirrorFrame.transform.forward, dx);
			
			dx_total += dx;
		}
		else
		{
			dx = 0;
			if(dy_total + dy >= 0.2f)
				dy = 0.2f - dy_total;
			else if (dy_total + dy <= -0.2f)
				dy = (-0.2f) - dy_total;
			curMirrorFrame.transform.RotateAround(curMirrorFrame.transform.right, dy);
			
			dy_total += dy;
		}
		
		curMirrorFrame.SetActive(false);
		curMirrorFrame.SetActive(true);
		
		// The start point moves to the current position, so the next event measures only the new
		// motion.
		oldx = gesture.position.x;
		oldy = gesture.position.y;
		
		curMirrorFrame.SetActiveRecursively(true);
	}
	
	public virtual void On_DragEnd(Gesture gesture)
	{
		// Unlike the other drag handlers, this one runs even while the wheel or a pedal is being
		// dragged.
		IsDraged = false;
		if(code_courseObject)code_courseObject.SendMessage("TurnInMirrorCallBack");
	}
	
	public virtual void Main()
	{
	}
}
