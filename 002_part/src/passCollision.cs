/*
 * Checkpoint trigger that advances the ParkingCube on "CubeMark". nCollisionNum is this trigger's
 * 1-based position, so a value of 2 calls carPassArrow only while carPassNum is 1. Earlier or
 * later entries by "PlayerCar" are logged and ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class passCollision : MonoBehaviour
{
    public Transform playerCar;
    public ParkingCube nParkingCube;
    public int nCollisionNum = 1;
    public void Start()
    {
        nParkingCube = (ParkingCube)GameObject.Find("CubeMark").GetComponent(typeof(ParkingCube));
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.name == "PlayerCar")
        {
            Debug.Log("进入!!!!" + nCollisionNum + "~~" + nParkingCube.carPassNum);
            if (nCollisionNum - 1 == nParkingCube.carPassNum)
                nParkingCube.carPassArrow();
        }
    }

    public void Main() { }
}
