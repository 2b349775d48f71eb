/*
 * Touch button for the handbrake: pressing greys its material, shows the rear light and sends
 * handbrake value 2 to ScreentInput; releasing restores the colour, hides the light and sends 0
 * under On_TouchUp's conditions. Start must run first to find the input and save the position and
 * colour.
 */
using System;
using UnityEngine;


[Serializable]
public class BrakeDrag : MonoBehaviour
{
    public ScreentInput carInput;
	
	private TextMesh textMesh;
	
	private Vector3 deltaPosition;
	
	private Vector3 startPosition;
	
	private Camera cam;
	
	public Transform handbrakeOff;
	
	public GameObject handbrakeon;

    [NonSerialized]
    public static bool isDraged = false;
	
	private readonly float dragMin = -10f;

    public Color texColor;

    public GameObject carback_light;
	
	public virtual void Start()
	{

        cam = GameObject.FindGameObjectWithTag("ControlCamera").camera;
        carInput = (ScreentInput)GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
		if (!this.handbrakeOff)
		{
            this.handbrakeOff = GameObject.Find("/ControlCamera/handbrake/handbrake_off").transform;
		}
		
		
		this.startPosition = transform.localPosition;
        // Saved so On_TouchUp can undo the grey tint set on press.
        texColor = gameObject.renderer.material.color;
	}

    public virtual void On_TouchDown(Gesture gesture)
    {
        gameObject.renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
        carback_light.SetActiveRecursively(true);
        carInput.setHandbrakeInput(2);

    }

    public virtual void On_TouchUp(Gesture gesture)
    {
        gameObject.renderer.material.color = texColor;
        carback_light.SetActiveRecursively(false);
        // Input returns to 0 if handbrakeOff is active; otherwise only if Find, which returns
        // active objects only, finds nothing at that path.
        if (handbrakeOff.active)
		{
            Debug.Log("handbrakeOff.active          !!!!!!!!!!!!!!!!!!");
			
			
            carInput.setHandbrakeInput(0);
        }
        else
        {
            Debug.Log("handbrakeOff.active is false");
			
            GameObject go = null;
			
            go = GameObject.Find("/ControlCamera/handbrake/handbrake_off");
			
			
            if (!go)
            {
                carInput.setHandbrakeInput(0);
            }
        }

    }
	
	public virtual void Restart()
	{
		// Puts the button back where Start found it and releases the handbrake.
		transform.localPosition = startPosition;
        carInput.setHandbrakeInput(0);
	}
	
}
