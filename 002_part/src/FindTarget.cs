using UnityEngine;
[System.Serializable]
public class FindTarget : MonoBehaviour
{
	public Transform target;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		transform.LookAt (target);
		// Clears the x part of the look rotation to drop the tilt about x.
		Quaternion lights = transform.localRotation;
		lights.x = 0;
		transform.localRotation = lights;
	}

	public virtual void Main ()
	{
	}

}
