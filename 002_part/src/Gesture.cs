/*
 * Plain data record describing one gesture: positions, timings, swipe type, length and vector,
 * pinch delta, twist angle and related objects.
 */
using UnityEngine;

[System.Serializable]
public class Gesture 
{

	public  int fingerIndex;
	public int touchCount;
	public Vector2 startPosition;
	public Vector2 position;
	public Vector2 deltaPosition;
	public float actionTime;
	public float deltaTime;
	public SwipeType swipe;
	public int swipeLength;
	public Vector2 swipeVector;

	public int deltaPinch;
	public float twistAngle;
	public  GameObject pickObject;

	public GameObject otherReceiver;
}
