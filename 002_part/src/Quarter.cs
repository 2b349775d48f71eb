/*
 * When the player car's hierarchy collides with this object, the MarkCube found at start shows
 * tooltip 102.
 */
using UnityEngine;

[System.Serializable]
public class Quarter : MonoBehaviour
{	
	public MarkCube markCube;	
	public bool carCollision;
	public bool CarBack;

	public Transform playerCar;
 
	public virtual void Start()
	{
        // Looks up the car by name only if none was assigned.
        if (!playerCar)
            playerCar = GameObject.Find("PlayerCar").transform;
		markCube = GameObject.Find("CubeMark").GetComponent(typeof(MarkCube)) as MarkCube;
		
	}
	
	
	public virtual void OnCollisionEnter( Collision collision  )
	{
		if(collision.transform.root.name == "PlayerCar" ) {
		    Debug.Log("撞到了花园!~");
		    markCube.tooltip(102);		  
		}	
	}
	
	public virtual void Main(){}
}
