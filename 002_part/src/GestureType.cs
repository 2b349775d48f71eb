using UnityEngine;

/// <summary>
/// gesture types  detected by gesture  
/// </summary>
public enum GestureType {
	/// <summary>
	/// pressed
	/// </summary>
	Tap,
	/// <summary>
	/// draged
	/// </summary>
	Drag,
	/// <summary>
	/// flicked
	/// </summary>
	Swipe,
	/// <summary>
	/// None sits mid-list, so its numeric value is 3, not 0.
	/// </summary>
	None,
	LongTap,
	/// <summary>
	/// 2 fingers pinched
	/// </summary>
	Pinch,
	Twist,
	/// <summary>
	/// touch id changed 
	/// </summary>
	Cancel,
	/// <summary>
	/// get a new touch
	/// </summary>
	Acquisition
};
