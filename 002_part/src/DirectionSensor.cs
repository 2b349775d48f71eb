/*
 * Measures the distance and a signed heading angle between a player car and a target car, using
 * each car's child transform named "Position". The setters must run first to cache those
 * transforms. getDistance and getAngle look up the target's child again on every call and keep the
 * last result in fields.
 */
using UnityEngine;

[System.Serializable]
public class DirectionSensor {
	private Transform playerCar;
	private Transform targetCar;
	private Transform playerCarPosition;
	private Transform targetCarPosition;
	private float distance;
	private float angle;


	public virtual  void  setPlayerCar ( Transform  playercar  )
		{
		this.playerCar = playercar;
		// Needs a direct child named "Position". It is cached here and never looked up again, so
		// call this before getDistance or getAngle.
		this.playerCarPosition = (playerCar.FindChild("Position")).transform;
		}

	public virtual  void  setTargetCar ( Transform  targetcar  )
		{
		this.targetCar = targetcar;
		this.targetCarPosition = (targetCar.FindChild("Position")).transform;

		}

	public virtual  float  getDistance (  )
		{

		if((targetCar==null))
			{
			Debug.LogError("targetCar is null!");
			}
		else
			{
				this.targetCarPosition = (this.targetCar.FindChild("Position")).transform;
			}
		distance = this.calcDistance(playerCarPosition, targetCarPosition);
		return distance;
		}

	public virtual  float  getAngle (  )
		{
		if((targetCar==null))
			{
				Debug.LogError("targetCar is null!");
			}
		else
			{
				this.targetCarPosition = (this.targetCar.FindChild("Position")).transform;
			}
		// LookAt turns the player's Position child toward the target, so calcDirectionOffset
		// measures in that rotated local frame.
		playerCarPosition.LookAt(targetCarPosition) ;
		angle = this.calcDirectionOffset(playerCarPosition, targetCarPosition);
			return angle;
		}

	private float calcDistance(Transform playerPosition, Transform targetPosition)
		{
			return Vector3.Distance(playerPosition.position,targetPosition.position);
		}

	private float calcDirectionOffset(Transform playerPosition, Transform targetPosition)
		{
			var playerCarDirection = Vector3.zero;
			playerCarDirection = playerPosition.InverseTransformDirection(Vector3.forward);
			var targetCarDirection = Vector3.zero;
			targetCarDirection = targetPosition.InverseTransformDirection(-Vector3.forward);
			var player = Vector2.zero;
			player.x = playerCarDirection.x;
			player.y = playerCarDirection.z;
			var target = Vector2.zero;
			target.x = targetCarDirection.x;
			target.y = targetCarDirection.z;
			// The angle comes from the XZ components only and is unsigned, from 0 to 180 degrees.
			var angle = Vector2.Angle(player, target); 
			// The sign of the 2D cross product picks the side: player (0,1) and target (1,0) give
			// 90 degrees and cross 1, so -90 is returned.
			var cross = target.x * player.y - player.x * target.y;

			if (cross > 0)
				{
				angle = -angle;
				} 
			return angle;
		}
}
