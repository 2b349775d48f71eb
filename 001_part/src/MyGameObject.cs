/*
 * Lets other code or UI events remove this component's object.
 */
using UnityEngine;

public class MyGameObject : MonoBehaviour {

	public void Destroy()
	{
		Destroy (gameObject);
	}
}
