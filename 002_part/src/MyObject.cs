/*
 * Base component whose overridable Destroy removes its entire attached GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class MyObject : MonoBehaviour
{
	public MyObject()
	{
	}

	public virtual void Destroy()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
