using UnityEngine;
using iGUI;

/// <summary>
/// Art, resource paths and scene loading shared by the screens. Art is read from Resources/.
/// </summary>
public class Code_Tools
{
	/// <summary>
	/// The Resources path of an asset; every language shares one set.
	/// </summary>
	public static string fullPath(string path)
	{
		return path;
	}
	
	public static Texture getTexture(string path)
	{
		if(path == null)
			return null;
		return (Texture)Resources.Load(fullPath(path), typeof(Texture2D));
	}
	
	/// <summary>
	/// 	设置图片 (null clears it)
	/// </summary>
	public static void setImage(iGUIImage image, string path)
	{
		image.image		= getTexture(path);
	}
	
	/// <summary>
	/// 	设置按钮的图片: normal, and pushed while held
	/// </summary>
	public static void setImage(iGUIButton button, string normal, string pushed)
	{
		button.style.normal.background	= (Texture2D)getTexture(normal);
		button.style.hover.background	= (Texture2D)getTexture(normal);
		button.style.active.background	= (Texture2D)getTexture(pushed);
	}
	
	/// <summary>
	/// 	The _orange/_blue pair of one button: orange normal and blue pushed when true, the other way round when false.
	/// </summary>
	public static void setImage(iGUIButton button, string path, bool orange)
	{
		if(orange)
			setImage(button, path + "_orange", path + "_blue");
		else
			setImage(button, path + "_blue", path + "_orange");
	}
	
	/// <summary>
	/// 	The image drawn on a button, over its background (null clears it)
	/// </summary>
	public static void setImage(iGUIButton button, string path)
	{
		button.label.image	= getTexture(path);
	}
	
	public static void LoadLevel(string name)
	{
		LoadLevel(name, true);
	}
	
	/// <summary>
	/// 	切换场景 (the flag asked for a loading screen, which these scenes do not have)
	/// </summary>
	public static void LoadLevel(string name, bool loading)
	{
		Application.LoadLevel(name);
	}
}
