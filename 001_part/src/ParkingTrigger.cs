/*
 * Logs when the object named myCar enters one of two named trigger cubes. istriged exposes a flag
 * that is set on every stay frame and cleared whenever any collider exits.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {

    public Collider m_Conllider;
    public bool m_IsTriged = false;

    public bool istriged
    {
        get
        {
            return m_IsTriged;
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnTriggerEnter(Collider co)
    {
        // Keeps the last entering collider, whatever its name.
        m_Conllider = co;

        if (co.transform.name== "myCar")
        {
			if(transform.name=="1-Cube_TwoW_R")
			{
				Debug.Log("接触到Tag0");
			}
			if(transform.name=="0-Cube_Start")
			{
				Debug.Log("接触到Tag-1");
			}
        }
    }

    //停车位是否中停留住
    public void OnTriggerStay(Collider co)
    {

        m_IsTriged = true;
    }

    public void OnTriggerExit(Collider co)
    {
        m_IsTriged = false;
    }

    public void OnCollisionEnter(Collision co)
    {
        if (co.transform.name == "myCar")
        {
        }
    }
}
