/*
 * Exposes one integer, markSteps; Start, Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class MarkCubeSteps : MonoBehaviour
{
	public int markSteps;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}

}
