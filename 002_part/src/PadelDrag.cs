using UnityEngine;

/// <summary>
/// The throttle pedal: held down, it sets the throttle input; let go, it springs back to 0. In
/// neutral it warns to engage a gear first.
/// </summary>
public class PadelDrag : MonoBehaviour
{
	public static bool isDraged = false;

	public ScreentInput carInput;
	public Color texColor;

	public virtual void Start()
	{
		if(!carInput)
			carInput = (ScreentInput)GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
		texColor = gameObject.renderer.material.color;
	}

	public virtual void On_TouchDown(Gesture gesture)
	{
		isDraged = true;
		gameObject.renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
		if(carInput.getTargetGear() == 1)
			GameObject.Find("GUI_Game").SendMessage("OnGameWarn", 4);
		carInput.setThrottleInput(1);
	}

	public virtual void On_TouchUp(Gesture gesture)
	{
		Restart();
	}

	public virtual void Restart()
	{
		isDraged = false;
		gameObject.renderer.material.color = texColor;
		carInput.setThrottleInput(0);
	}
}
