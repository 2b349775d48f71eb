/*
 * Lays out the on-screen driving controls (wheel, throttle, brake, handbrake) to suit the physical
 * screen size. Start reads the screen's pixel size and dpi and converts them to inches. It finds
 * the four child transforms, then picks PHONE or PAD layout by screen height. InitControls places
 * each control at an inch offset from a bottom screen corner and projects it into world space
 * through this object's camera. setControllerState then moves the control there and scales it.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class ScreenAdaptation : MonoBehaviour
{
    private float ScreenWidth;
    private float ScreenHeight;
    private float ScreenSizeX;
    private float ScreenSizeY;
    public bool haveHandleBrake;
    private Transform SteerWheel;
    private Transform BrakePadel;
    private Transform ThrottlePadel;
    private Transform HandleBrakePadel;
    private Camera ControlCamera;
    private float SteerWheelRadius = 0.8f;
    private float dpi;
    public virtual void  Start()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
        dpi = Screen.dpi;
        // A dpi of 0 means it is unknown, so 96 is used to keep the inch sizes from dividing by
        // zero.
        if (dpi == 0)
            dpi = 96;
        ScreenSizeX = ScreenWidth / dpi;
        ScreenSizeY = ScreenHeight / dpi;
        Debug.Log("screenSizeY = " + ScreenSizeY);
        SteerWheel = transform.FindChild("wheel").transform;
        BrakePadel = transform.FindChild("Break").transform;
        ThrottlePadel = transform.FindChild("ThrottlePadel").transform;
        HandleBrakePadel = transform.FindChild("handbrake").transform;
        HandleBrakePadel.active = haveHandleBrake;
        ControlCamera = gameObject.camera;
        // For example, 1080 pixels tall at 400 dpi is 2.7 inches, which gives the PHONE layout.
        if (ScreenSizeY <= 4)
            InitControls(INITSTATE.PHONE);
        else
            InitControls(INITSTATE.PAD);
    }
    
    public virtual void  InitControls(INITSTATE state)
    {
        Vector3 position = new Vector3();
        float ratio = new float();
        // Shorter screens get larger controls: 2.7 inches gives about 0.74, and a 5-inch pad gives
        // 0.4 doubled to 0.8.
        ratio = 2 / ScreenSizeY;
        if (state == INITSTATE.PAD)
        {
            ratio *= 2;
            // Offsets below are inches times dpi, so doubling dpi doubles every pixel offset.
            dpi *= 2;
        }
        position.x = 0.8f * dpi;
        position.y = 0.6f * dpi;
        // The depth sets how far in front of the camera ScreenToWorldPoint places the control.
        position.z = ControlCamera.nearClipPlane + 10;
        position = ControlCamera.ScreenToWorldPoint(position);
        setControllerState(SteerWheel, position, ratio);
        // The throttle, brake and handbrake offsets are measured in from the right edge.
        position.x = ScreenWidth - dpi * 0.2f;
        position.y = 0.8f * dpi;
        position.z = ControlCamera.nearClipPlane + 10;
        position = ControlCamera.ScreenToWorldPoint(position);
        setControllerState(ThrottlePadel, position, ratio);
        position.x = ScreenWidth - dpi * 0.6f;
        position.y = 0.5f * dpi;
        position.z = ControlCamera.nearClipPlane + 10;
        position = ControlCamera.ScreenToWorldPoint(position);
        setControllerState(BrakePadel, position, ratio);
        position.x = ScreenWidth - dpi * 0.4f;
        position.y = 1.4f * dpi;
        position.z = ControlCamera.nearClipPlane + 10;
        position = ControlCamera.ScreenToWorldPoint(position);
        setControllerState(HandleBrakePadel, position, ratio);
    }
    
    /// <summary>
    /// The scale is multiplied, not set, so each call adds to the earlier ones.
    /// </summary>
    public virtual void  setControllerState(Transform tra, Vector3 position, float zoomRatio)
    {
        tra.position = position;
        Vector3 scale = tra.localScale;
        scale.x *= zoomRatio;
        scale.y *= zoomRatio;
        scale.z *= zoomRatio;
        tra.localScale = scale;
    }
}
