/*
 * Moves an on-screen clutch pedal up and down with touch gestures and feeds the pedal's depth to
 * ScreentInput as a clutch value between 0 and 1. Start caches the camera, input, car, rest
 * position and colour that the gesture handlers and LateUpdate rely on, so it must run first.
 * Touching the pedal sets isDraged and darkens it. On_Drag moves the pedal and reports the clutch
 * value. After release, LateUpdate raises the pedal back to rest at moveSpeed per frame, unless
 * the finger was lifted far from the pedal.
 */
using System;

using UnityEngine;


[Serializable]
public class ClutchDrag : MonoBehaviour
{
  public Camera cam;
  public ScreentInput screenInput;
	public bool isDraged;
	public Vector3 startPosition;
	 /// <summary>
	 /// dragMax is never assigned, so it keeps its default of zero and the pedal cannot rise above
	 /// startPosition.
	 /// </summary>
	 readonly float dragMax;
	 readonly float dragMin;
  bool cangoBack;
 public float nDragPosition;
  public Transform playerCar;
  public Color texColor;
   readonly float moveSpeed;
  public ClutchDrag()
  {
    dragMin = -10;
    cangoBack = true;
    moveSpeed = 1.5F;
  }

 public virtual void Start()
  {
    if(!playerCar)
    {
      playerCar = (GameObject.Find("PlayerCar")).transform;
    }
    cam = GameObject.FindGameObjectWithTag("ControlCamera").camera;
    if(!screenInput)
    {
      screenInput = (ScreentInput)GameObject.FindGameObjectWithTag("MAIN").GetComponent(typeof(ScreentInput));
    }
	// Captured before the early returns below, so rest position and colour are set even without a
	// PadelPole or texture.
	startPosition = base.transform.localPosition;
    texColor = this.gameObject.renderer.material.color;
    Transform padelPole = this.gameObject.transform.parent.FindChild(@"PadelPole");
    if(!padelPole)
    {
      return;
    }
    MeshRenderer mr = (MeshRenderer)padelPole.GetComponent(typeof(MeshRenderer));
    Material[] mtls = mr.materials;
    string texturepath = ChangeControl.fullPath + @"Control/controlClutchNormal";
    Texture tex = (Texture)Resources.Load(texturepath);
    if(!tex)
    {
      return;
    }
    mtls[0].SetTexture("_MainTex", tex);
  }

 public virtual void On_TouchDown(Gesture gesture)
  {
    isDraged = true;
    this.gameObject.renderer.material.color = new Color(0.5F, 0.5F, 0.5F);
  }

 public virtual void On_TouchUp(Gesture gesture)
  {
    isDraged = false;
    this.gameObject.renderer.material.color = texColor;
    Vector3 backWorldPosition = cam.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y, 20F));
    backWorldPosition = base.transform.parent.InverseTransformPoint(backWorldPosition);
    // Compares the release point with the pedal in parent-local space. A miss of 3.5 or more in x,
    // or 5 or more in y, clears cangoBack, which leaves the pedal where it was released.
    if(!(base.transform.localPosition.x - backWorldPosition.x >= 3.5F))
    {
      if(!(base.transform.localPosition.x - backWorldPosition.x <= -3.5F))
      {
        if(!(base.transform.localPosition.y - backWorldPosition.y <= -5))
        {
          if(!(base.transform.localPosition.y - backWorldPosition.y >= 5))
          {
            cangoBack = true;
            return;
          }
        }
      }
    }
    cangoBack = false;
  }

 public virtual void On_DragStart(Gesture gesture)
  {
    nDragPosition = base.transform.localPosition.y;
  }

 public virtual void On_Drag(Gesture gesture)
  {
    float forwardSpeed;
    // Warns only in a target gear above 3, while the pedal is higher than at drag start and the
    // car's forward speed lies strictly between -0.05 and 0.05.
    if(screenInput.getTargetGear() > 3)
    {
      if(!(nDragPosition >= base.transform.localPosition.y))
      {
        forwardSpeed = Vector3.Dot(playerCar.rigidbody.velocity, playerCar.transform.forward);
        if(!(forwardSpeed <= -0.05F))
        {
          if(!(forwardSpeed >= 0.05F))
          {
            GameObject.Find("GUI_Game").SendMessage("OnGameWarn", 3);
          }
        }
      }
    }
    Vector3 hitPoint = cam.ScreenToWorldPoint(new Vector3(gesture.position.x, gesture.position.y, 5F));
    hitPoint = base.transform.parent.InverseTransformPoint(hitPoint);
    Vector3 localPos = base.transform.localPosition;
    // Clamps y to between startPosition.y - 10 and startPosition.y.
    if(!(hitPoint.y > startPosition.y + dragMin))
    {
      localPos.y = startPosition.y + dragMin;
    }
    else
    {
      if(!(hitPoint.y < startPosition.y + dragMax))
      {
        localPos.y = startPosition.y + dragMax;
      }
      else
      {
        localPos.y = hitPoint.y;
      }
    }
    base.transform.localPosition = localPos;
    float clutchValue = 0F;
    // With dragMin of -10, a pedal 5 units below rest gives (-5) / (-10) = 0.5. Fully down gives
    // 1, and at rest gives 0.
    clutchValue = (base.transform.localPosition.y - startPosition.y) * 1F / dragMin;
    screenInput.setClutchInput(clutchValue);
  }

 public virtual void On_DragEnd(Gesture gesture)
  {
    isDraged = false;
  }

 public virtual void LateUpdate()
  {
    if(!cangoBack)
    {
      return;
    }
    if(isDraged)
    {
      return;
    }
    if(base.transform.localPosition.y == startPosition.y)
    {
      return;
    }
    var tempY = 0F;
    tempY = base.transform.localPosition.y;
    // Only a pedal below rest is raised. The last step snaps exactly to rest instead of
    // overshooting.
    if(!(tempY >= startPosition.y))
    {
      Vector3 localPos = base.transform.localPosition;
      if(!(tempY + moveSpeed <= startPosition.y))
      {
        localPos.y = startPosition.y;
      }
      else
      {
        localPos.y = base.transform.localPosition.y + moveSpeed;
      }
      base.transform.localPosition = localPos;
    }
    tempY = (base.transform.localPosition.y - startPosition.y) * 1F / dragMin;
    screenInput.setClutchInput(tempY);
  }

 public virtual bool canChangeGear()
  {
    // True once the pedal is within 0.5 of full depth, that is a clutch value of at least 0.95.
    return !(base.transform.localPosition.y > startPosition.y + dragMin + 0.5F);
  }

 public virtual void Restart()
  {
	base.transform.localPosition = startPosition;
  }
	
 public virtual void Main()
  {
  }

}
