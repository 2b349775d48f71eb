/*
 * Guides the player's car through an ordered list of named checkpoints in carPass, with carPassNum
 * as the index of the current one. Each LateUpdate, once MarkCube reports initialisation, it turns
 * the "MycarArrow" pointer toward the current checkpoint and bobs that checkpoint's PassArrow. It
 * moves to the next checkpoint when all four wheels rest on the checkpoint's collider and the car
 * has almost stopped. carPassArrow advances the index, swaps the visible arrows and step marks,
 * and ends the level after the last entry. carPass and nArrowH are read with the same index, so
 * they must have matching lengths.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class ParkingCube : MonoBehaviour
{
    public Wheel wheelFL;
    public Wheel wheelFR;
    public Wheel wheelRL;
    public Wheel wheelRR;
    public Transform playerCar;
    public int carPassNum = 0;
    public UnityScript.Lang.Array carPass = new UnityScript.Lang.Array();
    public bool gameOver = false;
    public MarkCube markCube;
    public Transform CarArrow;
    public float Angle = 0f;
    public float arrowSpeed = 3f;
    public Transform mainCamera;
    public Transform carInCamera;

    public Transform passArrow;
    public bool isUp = false;
    public float arrowPosition;
    public bool nWheel = true;
    /// <summary>
    /// Rest heights for each checkpoint's PassArrow, indexed like carPass.
    /// </summary>
    public UnityScript.Lang.Array nArrowH = new UnityScript.Lang.Array();
    public void Start()
    {

        if (!CarArrow)
            CarArrow = GameObject.Find("MycarArrow").transform;
        if (!mainCamera)
            mainCamera = GameObject.Find("MainCamera2").transform;

        if (!playerCar)
            playerCar = ChoiseCarCamera.getPlayerCar();

        if (!wheelFL)
            wheelFL = playerCar.Find("Cardisplay/car_out/wheelFL").GetComponent<Wheel>();

        if (!wheelFR)
            wheelFR = playerCar.Find("Cardisplay/car_out/wheelFR").GetComponent<Wheel>();

        if (!wheelRL)
            wheelRL = playerCar.Find("Cardisplay/car_out/wheelRL").GetComponent<Wheel>();

        if (!wheelRR)
            wheelRR = playerCar.Find("Cardisplay/car_out/wheelRR").GetComponent<Wheel>();

        markCube = (MarkCube)GameObject.Find("CubeMark").GetComponent(typeof(MarkCube));
    }

    public void LateUpdate()
    {
        // Initialisation completes once the front-left wheel stands on ground other than the
        // current checkpoint. Until then no guidance runs.
        if (!markCube.nIsInitial)
        {
            if (wheelFL.hitDown.collider && wheelFL.hitDown.collider.name != (string)carPass[carPassNum])
            {
                markCube.nGameOver = false;
                markCube.nIsInitial = true;
            }
            return;
        }
        gameOver = markCube.nGameOver;
        if (!gameOver)
        {
            //主箭头
            CarArrow.LookAt(GameObject.Find((string)carPass[carPassNum]).transform);
            const int sveX = 90;
            // Forces the pointer to a pitch of 90 while keeping its yaw toward the target.
            CarArrow.eulerAngles = new Vector3(sveX, CarArrow.eulerAngles.y, CarArrow.eulerAngles.z);

            //判断 前后左右正转反转
            if (Angle == 0)
                Angle = CarArrow.eulerAngles.y;
            // Angle is the displayed yaw. It chases the target yaw only when they differ by more
            // than 4 degrees.
            if (CarArrow.eulerAngles.y - Angle > 4 || CarArrow.eulerAngles.y - Angle < -4)
            {
                if (CarArrow.eulerAngles.y > Angle)
                {
                    // Near the 0/360 seam, Angle snaps straight to the target instead of stepping.
                    if (Angle > 359 && playerCar.eulerAngles.y < 1)
                    {
                        Angle = CarArrow.eulerAngles.y;
                    }
                    else if (CarArrow.eulerAngles.y > 359 && Angle < 1)
                    {
                        Angle = CarArrow.eulerAngles.y;
                    }
                    else if (calcDistance() >= 4)
                    {
                        // A gap over 180 degrees means the short way crosses 0/360. With a target
                        // of 355 and Angle 5, the gap is 350, so Angle -= 3 gives 2 and then wraps
                        // toward 355.
                        if (Angle - CarArrow.eulerAngles.y > 180 || CarArrow.eulerAngles.y - Angle > 180)
                            Angle -= arrowSpeed;
                        else
                            Angle += arrowSpeed;
                    }
                }
                else
                {
                    if (Angle > 359 && CarArrow.eulerAngles.y < 1)
                    {
                        Angle = CarArrow.eulerAngles.y;
                    }
                    else if (CarArrow.eulerAngles.y > 359 && Angle < 1)
                    {
                        Angle = CarArrow.eulerAngles.y;
                    }
                    else if (calcDistance() >= 4)
                    {
                        // The same rule mirrored. With Angle 350 and a target of 10, the gap is
                        // 340, so Angle += 3 gives 353, heading through 360 to 10.
                        if (Angle - CarArrow.eulerAngles.y > 180 || CarArrow.eulerAngles.y - Angle > 180)
                            Angle += arrowSpeed;
                        else
                            Angle -= arrowSpeed;
                    }
                }
                CarArrow.eulerAngles = new Vector3(CarArrow.eulerAngles.x, Angle, CarArrow.eulerAngles.z);
                // Reading the yaw back keeps Angle within the 0–360 range that Unity reports.
                Angle = CarArrow.eulerAngles.y;
            }



            //出发点箭头
            passArrow = GameObject.Find((string)carPass[carPassNum]).transform.FindChild("PassArrow");
            arrowPosition = Convert.ToSingle(nArrowH[carPassNum]);
            // Bobs the PassArrow 0.07 units per frame between rest height −1 and +1. isUp flips
            // only past those bounds, so the arrow keeps its direction while inside them.
            if (passArrow.position.y < arrowPosition - 1)
                isUp = true;
            else if (passArrow.position.y > arrowPosition + 1)
                isUp = false;
            if (isUp)
            {
                passArrow.position = new Vector3(passArrow.position.x, passArrow.position.y + 0.07f, passArrow.position.z);
            }
            else
            {
                passArrow.position = new Vector3(passArrow.position.x, passArrow.position.y - 0.07f, passArrow.position.z);
            }

            if (GameObject.Find("MainCamera2"))
                passArrow.transform.LookAt(GameObject.Find("MainCamera2").transform);
            else
                passArrow.transform.LookAt(playerCar);

            // Drops the pitch so the arrow stays upright while facing the camera or the car, then
            // fixes the roll at -180.
            passArrow.eulerAngles = new Vector3(0, passArrow.eulerAngles.y, passArrow.eulerAngles.z);
            passArrow.eulerAngles = new Vector3(passArrow.eulerAngles.x, passArrow.eulerAngles.y, -180);

            //判断4个轮子都过中线
            if (nWheel && wheelFL.hitDown.collider && wheelRR.hitDown.collider && wheelFR.hitDown.collider && wheelRL.hitDown.collider && carPass.Count > 0 &&
                wheelFL.hitDown.collider.name == (string)carPass[carPassNum] &&
                wheelFR.hitDown.collider.name == (string)carPass[carPassNum] &&
                wheelRR.hitDown.collider.name == (string)carPass[carPassNum] &&
                wheelRL.hitDown.collider.name == (string)carPass[carPassNum])
            {
                float fSpeed;
                // Signed speed along the car's facing, so both forward and reverse motion must
                // fall within ±0.05 to count as stopped.
                fSpeed = Vector3.Dot (playerCar.rigidbody.velocity, playerCar.transform.forward);
                
                if (fSpeed < 0.05f && fSpeed > -0.05f)
                {
                    carPassArrow();
                }
            }
        }
    }




    /// <summary>
    /// Advances to the next checkpoint. Called both from LateUpdate and from passCollision
    /// triggers.
    /// </summary>
    public void carPassArrow()
    {

        ++carPassNum;
        // carPassNum now equals Count after the final checkpoint, so this branch hides the last
        // PassArrow and the main pointer and ends the level.
        if (carPassNum == carPass.Count)
        {
            markCube.removeMark();
            Debug.Log("最后一个");
            GameObject.Find((string)carPass[carPassNum - 1]).transform.FindChild("PassArrow").renderer.enabled = false;//去除终点的PassArrow
            GameObject.Find("MycarArrow").transform.renderer.enabled = false;
            markCube.PassLeve();
        }
        else
        {
            markCube.removeMark();//移除路牌
            GameObject.Find((string)carPass[carPassNum]).transform.FindChild("PassArrow").renderer.enabled = true;
            Debug.Log("第" + carPassNum + "步完成!~");
            //显示步骤，
            markCube.displaySteps = carPassNum + 1;
            markCube.addMark();
            GameObject.Find((string)carPass[carPassNum - 1]).transform.FindChild("PassArrow").renderer.enabled = false;
        }
    }

    /// <summary>
    /// Hides every checkpoint's PassArrow, then shows only the first. Requires at least one entry
    /// in carPass.
    /// </summary>
    public void reomwArrow()
    {
        for (int j = 0; j < carPass.Count; j++)
        {
            GameObject.Find((string)carPass[j]).transform.FindChild("PassArrow").renderer.enabled = false;
        }
        GameObject.Find((string)carPass[0]).transform.FindChild("PassArrow").renderer.enabled = true;
    }




    /// <summary>
    /// Straight-line distance to the current checkpoint, which gates the pointer's turning.
    /// </summary>
    public float calcDistance()
    {
        return Vector3.Distance(playerCar.position, GameObject.Find((string)carPass[carPassNum]).transform.position);
    }
    public void Main() { }
}
