/*
 * Sets up the garage's hidden marker objects and reports whether the car is touching each one.
 * Start finds each child of this object by name when it is unassigned. It hides that child's
 * renderer and turns its collider into a trigger. Each isX query reads the istriged flag of the
 * CarParkingTrigger on the matching child. The stage methods then switch chosen lines between
 * trigger and solid colliders.
 */
using System;
using UnityEngine;

[Serializable]
public class KuTrigger : MonoBehaviour
{
    public Transform KUL = null;
    public Transform KUR = null;
    public Transform rtop = null;

    public Transform turnLeftCube = null;
    public  Transform turnRightCube = null;
    public Transform LineC;
    public Transform LineD;
    public Transform LineE;
    public Transform LineF;
    public Transform LineL;
    public Transform LineR;

    public virtual void Start()
    {
      
        if (!KUL)
        {
          // FindChild returns null for a missing child, so a wrong name throws here on .transform.
          // Objects assigned in the inspector skip both the hiding and the trigger setup.
          KUL = gameObject.transform.FindChild("KUL").transform;
          KUL.renderer.enabled = false;
		   KUL.collider.isTrigger = true;
        }
		Debug.Log("KUL = " + KUL);
        if (!KUR)
        {
           KUR = gameObject.transform.FindChild("KUR").transform;
           KUR.renderer.enabled = false;
		    KUR.collider.isTrigger = true;
        }
		Debug.Log("KUR = " + KUR);

        if (!turnLeftCube)
        {
            turnLeftCube = gameObject.transform.FindChild("turnLeftCube").transform;
            turnLeftCube.renderer.enabled = false;
		   turnLeftCube.collider.isTrigger = true;
        }
        if (!turnRightCube)
        {
            // The child is looked up as turnRIghtCube, so the scene object must carry that exact
            // spelling.
            turnRightCube = gameObject.transform.FindChild("turnRIghtCube").transform;
            turnRightCube.renderer.enabled = false;
		    turnRightCube.collider.isTrigger = true;
        }
        if (!LineC)
        {
            LineC = gameObject.transform.FindChild("LineC").transform;
            LineC.renderer.enabled = false;
		   LineC.collider.isTrigger = true;
        }
		Debug.Log("LineC = " + LineC);
        if (!LineD)
        {
            LineD = gameObject.transform.FindChild("LineD").transform;
            LineD.renderer.enabled = false;
		   LineD.collider.isTrigger = true;
        }
		Debug.Log("LineD = " + LineD);
        if (!LineE)
        {
            LineE = gameObject.transform.FindChild("LineE").transform;
            LineE.renderer.enabled = false;
		   LineE.collider.isTrigger = true;
        }
		Debug.Log("LineE = " + LineE);
        if (!LineF)
        {
            LineF = gameObject.transform.FindChild("LineF").transform;
            LineF.renderer.enabled = false;
		   LineF.collider.isTrigger = true;
        }
		Debug.Log("LineF = " + LineF);
        if (!LineL)
        {
            LineL = gameObject.transform.FindChild("LineL").transform;
            LineL.renderer.enabled = false;
		    LineL.collider.isTrigger = true;
        }
		Debug.Log("LineL = " + LineL);
        if (!LineR)
        {
            LineR = gameObject.transform.FindChild("LineR").transform;
            LineR.renderer.enabled = false;
		   LineR.collider.isTrigger = true;
        }
		Debug.Log("LineR = " + LineR);
        if (!rtop)
        {
            rtop = gameObject.transform.FindChild("RTop").transform;
            rtop.renderer.enabled = false;
		    rtop.collider.isTrigger = true;
        }
		Debug.Log("rtop = " + rtop);
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    /// <summary>
    /// The component is fetched on every call. If the child has no CarParkingTrigger, the cast
    /// yields null and reading istriged throws a NullReferenceException. The other isX queries
    /// below work the same way.
    /// </summary>
    public virtual bool isKUL()
    {
        CarParkingTrigger carParkingTrigger = null;

        carParkingTrigger = (CarParkingTrigger)KUL.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isKUR()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)KUR.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isRTop()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)rtop.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isTurnLeftCube()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)turnLeftCube.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isTurnRightCube()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)turnRightCube.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineC()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineC.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineD()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineD.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineE()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineE.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineF()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineF.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineR()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineR.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    public virtual bool isLineL()
    {
        CarParkingTrigger carParkingTrigger = null;
        carParkingTrigger = (CarParkingTrigger)LineL.GetComponent("CarParkingTrigger");
        return carParkingTrigger.istriged;
    }

    /// <summary>
    /// A collider with isTrigger false is solid, so the car is blocked by it instead of passing
    /// through. Here LineR, LineE and LineF become walls, LineL and KUL stay passable, and LineC
    /// and LineD keep their earlier setting.
    /// </summary>
    public virtual void  intoGarageOneState()
    {
        LineL.collider.isTrigger     = true;
        LineR.collider.isTrigger     = false;
        LineE.collider.isTrigger     = false;
        LineF.collider.isTrigger     = false;
        KUL.collider.isTrigger       = true;
    }

    public virtual bool isPassGeargeOne()
    {
        // Same rule as in CarMove, but it reads the CarParkingTrigger flags on the children
        // instead of ObjectTrigger.
        return (isKUL()  && !isLineL());
    }

    /// <summary>
    /// Only LineE is left passable. KUL and the other markers keep their earlier setting.
    /// </summary>
    public virtual void forwardOneInit()
    {
        LineL.collider.isTrigger     = false;
        LineR.collider.isTrigger     = false;
        LineE.collider.isTrigger     = true;
        LineC.collider.isTrigger     = false;
        LineD.collider.isTrigger     = false;
        LineF.collider.isTrigger     = false;
    }

    /// <summary>
    /// LineL and LineE become passable for leaving the first garage, and the rest of the lines
    /// become solid.
    /// </summary>
    public virtual void outGarageOneInit()
    {
        LineL.collider.isTrigger     = true;
        LineR.collider.isTrigger     = false;
        LineE.collider.isTrigger     = true;
        LineC.collider.isTrigger     = false;
        LineD.collider.isTrigger     = false;
        LineF.collider.isTrigger     = false;
    }

    /// <summary>
    /// LineR and LineE become passable for entering the second garage, and the rest of the lines
    /// become solid.
    /// </summary>
    public virtual void intoGarageTwoInit()
    {
        LineL.collider.isTrigger     = false;
        LineR.collider.isTrigger     = true;
        LineE.collider.isTrigger     = true;
        LineC.collider.isTrigger     = false;
        LineD.collider.isTrigger     = false;
        LineF.collider.isTrigger     = false;
    }
}
