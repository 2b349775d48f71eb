/*
 * Hides the renderers of the children of the scene object named Arrow when a collider enters this
 * object's trigger; Start caches that transform first.
 */
using UnityEngine;
[System.Serializable]
public class ArrowController : MonoBehaviour
{
	public Transform targets;

	public virtual void Start ()
	{
		targets = GameObject.Find ("Arrow").transform;
	}

	public virtual void removeArrow ()
	{
		for (int i = 0; i < targets.GetChildCount (); i++) {
			GameObject.Find ("Arrow").transform.GetChild (i).renderer.enabled = false;
		}
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		removeArrow(); 
	}

	public virtual void Main ()
	{
	}

}
