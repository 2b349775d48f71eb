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
		// Clears the x angle of the look rotation to drop the tilt about x.
		Vector3 lights = transform.localEulerAngles;
		lights.x = 0;
		transform.localEulerAngles = lights;
	}

	public virtual void Main ()
	{
	}

}
