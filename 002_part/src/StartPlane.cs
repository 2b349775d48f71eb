/*
 * Tracks the car at the start area through five child markers: Carin and Carout1 to Carout4.
 * CarMove reads them to decide when the car has left the start, when it counts as back, and
 * whether Carout4 is still being touched.
 */
using System;
using UnityEngine;

[Serializable]
public class StartPlane : MonoBehaviour
{
    public Transform carout1 = null;
    public Transform carout2 = null;
    public Transform carout3 = null;
    public Transform carout4 = null;
    public Transform carin   = null;

    public virtual void Start()
    {
        InitObject();
    }

    /// <summary>
    /// Each child is found by name only when its field is unassigned, and then its collider is made
    /// a trigger. Renderers are left as they are. If a child is missing, FindChild returns null and
    /// accessing collider throws.
    /// </summary>
    public virtual void InitObject()
    {
       
        if (!carin)
        {
            carin = gameObject.transform.FindChild("Carin");
            carin.collider.isTrigger = true;
        }
		Debug.Log("carin = " + carin);
        if (!carout1)
        {
            carout1 = gameObject.transform.FindChild("Carout1");
            carout1.collider.isTrigger = true;
        }
		Debug.Log("carout1 = " + carout1);
        if (!carout2)
        {
            carout2 = gameObject.transform.FindChild("Carout2");
            carout2.collider.isTrigger = true;
        }
		Debug.Log("carout2 = " + carout2);
        if (!carout3)
        {
            carout3 = gameObject.transform.FindChild("Carout3");
            carout3.collider.isTrigger = true;
        }
		Debug.Log("carout3 = " + carout3);
        if (!carout4)
        {
            carout4 = gameObject.transform.FindChild("Carout4");
            carout4.collider.isTrigger = true;
        }
		Debug.Log("carout4 = " + carout4);
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    /// <summary>
    /// Reads the flag of the CarParkingTrigger on the child, so it is true while a collider stays
    /// inside. A child without that component makes the cast null and the read throws. The Carout
    /// queries below work the same way.
    /// </summary>
    public virtual bool isCarin()
    {
        return ((CarParkingTrigger)carin.GetComponent("CarParkingTrigger")).istriged;
    }

    public virtual bool isCarout1()
    {
        return ((CarParkingTrigger)carout1.GetComponent("CarParkingTrigger")).istriged;
    }

    public virtual bool isCarout2()
    {
        return ((CarParkingTrigger)carout2.GetComponent("CarParkingTrigger")).istriged;
    }

    public virtual bool isCarout3()
    {
        return ((CarParkingTrigger)carout3.GetComponent("CarParkingTrigger")).istriged;
    }

    public virtual bool isCarout4()
    {
        return ((CarParkingTrigger)carout4.GetComponent("CarParkingTrigger")).istriged;
    }
}
