using System.Collections;
using iGUI;

/// <summary>
/// Switches the menu screens (EnumScene numbers), keeping the order in which they were opened so
/// that closing a screen shows the one it was opened from. The title screen is at the bottom.
/// </summary>
public class ProcessControl
{
	static ArrayList			m_SceneArray	= new ArrayList();
	static iGUICode_MainScene	m_Owner;
	
	/// <summary>
	/// The screens open in this menu scene, bottom first; a newly loaded menu starts at the title.
	/// </summary>
	static ArrayList scenes
	{
		get
		{
			if(m_Owner != iGUICode_MainScene.getInstance())
			{
				m_Owner			= iGUICode_MainScene.getInstance();
				m_SceneArray	= new ArrayList();
				m_SceneArray.Add((int)EnumScene.MainScene);
			}
			return m_SceneArray;
		}
	}
	
	static int curScene
	{
		get { return (int)scenes[scenes.Count - 1]; }
	}
	
	static void show(int scene, bool enabled)
	{
		iGUIContainer container = iGUICode_MainScene.getInstance().getContainer(scene);
		if(container != null)
			container.setEnabled(enabled);
	}
	
	/// <summary>
	/// Opens screen n over the current one, first hiding the given container (a popup).
	/// </summary>
	public static void PopSceneButton(iGUIButton caller, int scene, iGUIContainer container = null)
	{
		if(container != null)
			container.setEnabled(false);
		show(curScene, false);
		scenes.Add(scene);
		show(scene, true);
	}
	
	/// <summary>
	/// Closes screen n, the current one, and shows the one it was opened from.
	/// </summary>
	public static void PushSceneButton(iGUIButton caller, int scene, iGUIContainer container = null)
	{
		if(container != null)
			container.setEnabled(false);
		if(scenes.Count < 2 || curScene != scene)
			return;
		show(scene, false);
		scenes.RemoveAt(scenes.Count - 1);
		show(curScene, true);
	}
	
	/// <summary>
	/// Replaces the current screen with the next one, so closing next goes back past cur; when cur
	/// was opened from next, it goes back to that one.
	/// </summary>
	public static void PopSceneButton_RemoveCur(iGUIButton caller, int cur, int next)
	{
		show(cur, false);
		scenes.Remove(cur);
		if(curScene != next)
			scenes.Add(next);
		show(next, true);
	}
}
