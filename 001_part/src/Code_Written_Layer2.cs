/*
 * Sets the images of a results screen in Awake: the window, the return button, the left and right
 * paging buttons, the score caption, a two-layer player frame and the pass stamp.
 */
using UnityEngine;
using iGUI;

public class Code_Written_Layer2 : MonoBehaviour 
{
    public iGUIImage _Image_Window;
    public iGUIButton _Button_Return;
    public iGUIButton _Button_Up;
    public iGUIButton _Button_Down;
    public iGUIContainer _Container_Table;
    public iGUIImage _Image_Score;
    public iGUIImage _Image_PlayerInfo_Back;
    public iGUIImage _Image_PlayerInfo_Front;
    public iGUIImage _Image_Pass;

    void Awake()
    {
        Code_Tools.setImage(_Image_Window, "Common/window_clean");
        Code_Tools.setImage(_Button_Return, "Common/return");
        Code_Tools.setImage(_Button_Up, "Written/button_left", true);
        Code_Tools.setImage(_Button_Down, "Written/button_right", true);
        Code_Tools.setImage(_Image_Score, "Written/text_score");
        Code_Tools.setImage(_Image_PlayerInfo_Back, "PopUp-2/frame_back");
        Code_Tools.setImage(_Image_PlayerInfo_Front, "PopUp-2/frame");
        Code_Tools.setImage(_Image_Pass, "SiteList_Exam/Pass");
        // Every button found anywhere under the table container gets the same box image, however
        // many the container holds.
        iGUIButton[] arrayBtn = _Container_Table.GetComponentsInChildren<iGUIButton>();
        foreach(iGUIButton btn in arrayBtn)
            Code_Tools.setImage(btn, "Common/button_box");
    }

	void Start () 
    {
	}
}
