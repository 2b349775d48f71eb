/*
 * Prepares a pop-up panel. Awake fills three labels with texts from LanguageText and sets the
 * window and button images. Start then resizes the integer slider so its thumb and track scale
 * with the camera's pixel size.
 */
using iGUI;
using UnityEngine;

public class Code_Written_Layer1 : MonoBehaviour 
{
    public iGUIContainer _Container;
    public iGUIImage _Image_Window;
    public iGUILabel _Lable_Error;
    public iGUILabel _Lable_Per;
    public iGUILabel _Lable_Right;
    public iGUIButton _Button_List;
    public iGUIButton _Button_Sumbit;
    public iGUIButton _Button_Sure;
    public iGUIButton _Button_Cancel;
    public iGUIIntHorizontalSlider _HorizontalSlideer;

    void Awake()
    {
        Code_Tools.setImage(_Image_Window, "Common/window_clean");
        _Lable_Per.label.text = LanguageText.curWrittenPrecent;
        _Lable_Right.label.text = LanguageText.curWrittenCorrect;
        _Lable_Error.label.text = LanguageText.curWrittenError;
        Code_Tools.setImage(_Button_List, "Written/button_check", true);
        Code_Tools.setImage(_Button_Sumbit, "Written/button_sumbit");
        Code_Tools.setImage(_Button_Sure, "Common/sure_orange", "Common/sure_blue");
        Code_Tools.setImage(_Button_Cancel, "Written/button_cancel", false);
    }

    void Start()
    {
        Camera mainCam = GameObject.FindGameObjectWithTag("MainCamera").camera;

        // The camera's size is measured against a 480x320 base layout, so each ratio says how many
        // times larger the screen is than that base.
        Vector2 ratioPixel = new Vector2(
                    mainCam.pixelWidth / 480.0f,
                    mainCam.pixelHeight / 320.0f
            );
        // Using the smaller ratio keeps the square thumb inside both dimensions. On a 960x640
        // camera both ratios are 2, giving 100 pixels. On 1024x768 the ratios are about 2.13 and
        // 2.4, so 2.13 wins and the size is about 107.
        float minRatio = Mathf.Min(ratioPixel.x, ratioPixel.y);

        _HorizontalSlideer.thumbStyle.fixedWidth = minRatio * 50;
        _HorizontalSlideer.thumbStyle.fixedHeight = minRatio * 50;
        _HorizontalSlideer.sliderStyle.fixedHeight = minRatio * 50;
    }
}
