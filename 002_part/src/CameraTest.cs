/*
 * Logs a one-time snapshot of the settings of the camera on the scene object named MainCamera2.
 * Start finds that object by name. The first Update prints its view, clipping, rendering,
 * viewport, matrix and culling values through Debug.Log, then clears nIs so later frames log
 * nothing.
 */
using UnityEngine;
using System;
[System.Serializable]
public class CameraTest : MonoBehaviour
{

	public Transform nCamera;
	/// <summary>
	/// Stays true until the first Update has logged; setting it back to true makes the next frame
	/// log again.
	/// </summary>
	public bool nIs = true;
	public Matrix4x4 originalProjection;
	public Vector3 offset = new Vector3 (0, 1, 0);

	public virtual void Start ()
	{
		nCamera = GameObject.Find ("MainCamera2").transform;
	}

	public virtual void Update ()
	{
		if (nIs) {

			Debug.Log ("~~~~~~~~~~fieldOfView:" + nCamera.camera.fieldOfView);
			Debug.Log ("~~~~~~~~~~nearClipPlane:" + nCamera.camera.nearClipPlane);
			Debug.Log ("~~~~~~~~~~farClipPlane:" + nCamera.camera.farClipPlane);
			Debug.Log ("~~~~~~~~~~renderingPath:" + nCamera.camera.renderingPath);
			Debug.Log ("~~~~~~~~~~actualRenderingPath:" + nCamera.camera.actualRenderingPath);
			Debug.Log ("~~~~~~~~~~hdr:" + nCamera.camera.hdr);
			Debug.Log ("~~~~~~~~~~orthographicSize:" + nCamera.camera.orthographicSize);
			Debug.Log ("~~~~~~~~~~orthographic:" + nCamera.camera.orthographic);
			Debug.Log ("~~~~~~~~~~depth:" + nCamera.camera.depth);
			Debug.Log ("~~~~~~~~~~aspect:" + nCamera.camera.aspect);
			Debug.Log ("~~~~~~~~~~cullingMask:" + nCamera.camera.cullingMask);
			Debug.Log ("~~~~~~~~~~rect:" + nCamera.camera.rect);
			Debug.Log ("~~~~~~~~~~pixelRect:" + nCamera.camera.pixelRect);
			Debug.Log ("~~~~~~~~~~targetTexture:" + nCamera.camera.targetTexture);
			Debug.Log ("~~~~~~~~~~cameraToWorldMatrix:" + nCamera.camera.cameraToWorldMatrix);
			Debug.Log ("~~~~~~~~~~worldToCameraMatrix:" + nCamera.camera.worldToCameraMatrix);
			Debug.Log ("~~~~~~~~~~projectionMatrix:" + nCamera.camera.projectionMatrix);
			Debug.Log ("~~~~~~~~~~worldToCameraMatrix:" + nCamera.camera.worldToCameraMatrix);
			Debug.Log ("~~~~~~~~~~velocity:" + nCamera.camera.velocity);
			Debug.Log ("~~~~~~~~~~clearFlags:" + nCamera.camera.clearFlags);
			Debug.Log ("~~~~~~~~~~useOcclusionCulling:" + nCamera.camera.useOcclusionCulling);
			nIs = false;
		}
	}

	public virtual void Main ()
	{
		// Reads this object's own camera, not MainCamera2. Unity does not call Main on its own.
		originalProjection = camera.projectionMatrix;
	}

}
