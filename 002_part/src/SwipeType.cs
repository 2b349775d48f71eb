using UnityEngine;
/// <summary>
/// Swipe type.
/// </summary>
public enum SwipeType {
	/// <summary>
	/// None is the default value 0.
	/// </summary>
	None,
	Left,
	Right,
	Up,
	Down,
	/// <summary>
	/// The other type
	/// </summary>
	Other
}
