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
		Vector3 angles = transform.localEulerAngles;
		angles.x = 0;
		transform.localEulerAngles = angles;
	}

	public virtual void Main ()
	{
	}

}
