/*
 * Chapter selection window. Awake skins the return button and every iGUIButton under the scroll
 * view by its position in GetComponentsInChildren order, and OnButton maps a click back to that
 * position. A chapter click stores the zero-based index and the chapter written type in
 * GameConfig, then loads the written scene.
 */
using UnityEngine;
using iGUI;

public class Code_ChapterList : MonoBehaviour 
{
	public iGUIImage _Image_Window;

	public iGUIButton _Button_Return;

	public iGUIScrollView _ScrollView;

	private static Code_ChapterList instance;

	private iGUIButton[] m_Button;

	public static Code_ChapterList getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;

		Code_Tools.setImage (_Image_Window, "Common/window_narrow_middle");
		Code_Tools.setImage (_Button_Return, "Common/return_orange", "Common/return_blue");
		
		// 获取button设置背景
		m_Button = _ScrollView.GetComponentsInChildren<iGUIButton> ();

		for (int i = 0; i < m_Button.Length; ++i) 
		{
			// Button i gets the images numbered i + 1, so the first button found uses
			// button_chapter1.
			Code_Tools.setImage (m_Button[i], "Chapter/button_chapter" + (i + 1) + "_orange", "Chapter/button_chapter" + (i + 1) + "_blue");
		}

	}

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnChapter(int index)
	{
		GameConfig.nWrittenChapterIndex = index;
		GameConfig.nWrittenType = (int)WrittenType.Written_Chapter;
		
		Code_Tools.LoadLevel(SceneName.nWrittrnScene, false);
	}

	void OnReturn(iGUIButton caller)
	{
		ProcessControl.PushSceneButton (caller, SceneButtonCallType.SCG_CHAPTERLIST_RETURN, null);
	}

	// 按钮回调
	public void OnButton(iGUIButton caller)
	{
		if (caller.Equals (_Button_Return)) 
		{
			OnReturn(caller);
		}
		else 
		{
			for(int i = 0; i < m_Button.Length; ++i)
			{
				if (caller.Equals(m_Button[i]))
				{
					OnChapter(i);
				}
			}
		}
	}
}
