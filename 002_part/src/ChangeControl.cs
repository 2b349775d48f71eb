/// <summary>
/// The Resources folder of the control skins.
/// </summary>
public class ChangeControl
{
	public static string fullPath = "";
}
