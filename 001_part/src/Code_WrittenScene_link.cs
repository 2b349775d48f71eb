using UnityEngine;

/// <summary>
/// The touch bridge from Written_Touch to the written-test scene: the last touch and its state
/// (0 none, 1 down, 2 move, 3 up), which WrittenScene reads and sets back to 0.
/// </summary>
public class Code_WrittenScene_link
{
	public static int		nTouchState	= 0;
	public static Vector2	nVector2	= Vector2.zero;
	
	public static void On_TouchDown(float x, float y)
	{
		nTouchState	= 1;
		nVector2	= new Vector2(x, y);
	}
	
	public static void On_TouchMove(float x, float y)
	{
		nTouchState	= 2;
		nVector2	= new Vector2(x, y);
	}
	
	public static void On_TouchUp(float x, float y)
	{
		nTouchState	= 3;
		nVector2	= new Vector2(x, y);
	}
}
