/*
 * Assigns artwork to a written-test screen in Awake. The window, the explain, return, menu,
 * favourite and not-done buttons, the clock icon, the colon and the four timer digit images each
 * get a fixed resource path through Code_Tools.setImage. It then walks three containers and gives
 * every button inside them one shared normal/pushed image pair. Start is empty, so all of this
 * setup happens in Awake.
 */
using UnityEngine;
using iGUI;

public class Code_Written_Layer : MonoBehaviour {

    public iGUIImage _Image_Window;
    public iGUIButton _Button_Explain;
    public iGUIButton _Button_Return;
    public iGUIButton _Button_Menu;
    public iGUIButton _Button_Fav;
    public iGUIButton _Button_NotDone;
    public iGUIImage _Image_Clock;
    public iGUIImage _Image_Min_Ten;
    public iGUIImage _Image_Min_Unit;
    public iGUIImage _Image_Second_Ten;
    public iGUIImage _Image_Sccond_Unit;
    public iGUIImage _Image_Timer;

    public iGUIContainer _Container_0;
    public iGUIContainer _Container_1;
    public iGUIContainer _Container_2;

    void Awake()
    {
        Code_Tools.setImage(_Image_Window, "Common/window_middle");
        Code_Tools.setImage(_Button_Explain, "Written/button_explain", false);
        Code_Tools.setImage(_Button_Return, "Common/return");
        Code_Tools.setImage(_Button_Menu, "Written/button_menu");
        Code_Tools.setImage(_Button_Fav, "Written/button_fav");
        Code_Tools.setImage(_Button_NotDone, "Written/button_notDone_orange", "Written/button_notDone_blue");
        Code_Tools.setImage(_Image_Clock, "Number/clock");
        Code_Tools.setImage(_Image_Min_Ten, "Number/NumberBlue/numberblue4");
        Code_Tools.setImage(_Image_Min_Unit, "Number/NumberBlue/numberblue5");
        Code_Tools.setImage(_Image_Second_Ten, "Number/NumberBlue/numberblue0");
        Code_Tools.setImage(_Image_Sccond_Unit, "Number/NumberBlue/numberblue0");
        Code_Tools.setImage(_Image_Timer, "Number/NumberBlue/colon_blue");

        // The three containers go into one array so that one styling loop covers them all.
        // GetComponentsInChildren finds buttons nested at any depth, not only direct children.
        iGUIContainer[] arrayCon = { _Container_0, _Container_1, _Container_2 };
        for (int i = 0; i < arrayCon.Length; i++)
        {
            iGUIButton[] arrayBtn = arrayCon[i].GetComponentsInChildren<iGUIButton>();
            foreach(iGUIButton btn in arrayBtn)
                Code_Tools.setImage(btn, "Written/cleck_normal", "Written/cleck_pushed");
        }
    }

	void Start () 
    {
	}
}
