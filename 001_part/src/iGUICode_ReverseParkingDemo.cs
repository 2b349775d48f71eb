/*
 * Runs the pause and explanation windows of a reverse-parking scene built with iGUI. Awake stores
 * the single instance and gives every referenced element its artwork, and Start applies the saved
 * music and sound settings, sets the level label and hides any active "Padel" object. Opening
 * either window stops scaled time, makes the menu button passive and silences the level's sounds,
 * while its buttons or its close handler restore them. The view checkboxes and the object named
 * "changeView" exchange the camera view as an index from 0 to 3. The music and sound buttons flip
 * the saved flags, redraw themselves and write the save file.
 */
using UnityEngine;
using iGUI;

public class iGUICode_ReverseParkingDemo : MonoBehaviour
{
    [HideInInspector]
    public iGUIImage image3;
    [HideInInspector]
    public iGUIContainer container2;
    [HideInInspector]
    public iGUIContainer container_level;
    [HideInInspector]
    public iGUILabel label_level;

//Generated references:
    public iGUIImage _Image_Music;
    public iGUIButton _Button_Menu;
    public iGUIImage _Image_Window;
    public iGUIImage _Image_Title;
    public iGUIButton _Button_Music;
    public iGUIButton _Button_Sound;
    public iGUIButton _Button_Continue;
    public iGUIButton _Button_Restart;
    public iGUIButton _Button_MainMenu;
    public iGUIImage _Image_Text_View;
    public iGUIImage _Image_Text_View_In;
    public iGUIImage _Image_Text_View_Left;
    public iGUIImage _Image_Text_View_Out;
    public iGUIImage _Image_Text_View_Right;
    public iGUIImage _Image_Explain_Window;
    public iGUIButton _Button_Explain_Continue;
    public iGUIButton _Button_Explain_NotShow;
    public iGUIButton _Button_Explain_MainMenu;

    [HideInInspector]
    public iGUICheckboxGroup checkboxGroup1;
    [HideInInspector]
    public iGUIButton button_menu;
    [HideInInspector]
    public iGUIRoot root1;

    GameObject m_ChangeViewBotton;
    private static iGUICode_ReverseParkingDemo instance;

    [HideInInspector]
    public iGUIContainer container_pause;
    [HideInInspector]
    public iGUIContainer container_explain;

	void Awake () 
	{
        // getInstance returns this reference, so it stays null until this Awake has run.
        instance = this;
        // The scene needs an active object named "changeView", because the pause window and the
        // view checkboxes send messages to it.
        m_ChangeViewBotton = GameObject.Find("changeView");
        Code_Tools.setImage(_Button_Menu, "Written/button_menu", true);
        Code_Tools.setImage(_Image_Window, "Common/window_clean");
        Code_Tools.setImage(_Image_Title, "Game/game_text_pasue");
        Code_Tools.setImage(_Button_Music, "Game/game_button_music_on", "Game/game_button_music_on");
        Code_Tools.setImage(_Button_Sound, "Game/game_button_sound_on", "Game/game_button_sound_on");
        Code_Tools.setImage(_Button_Continue, "Game/game_button_resure", true);
        // Only English gives the restart button a two-image pair; every other language uses the
        // single-image form.
        if (GameConfig.nLanguage == (int)Language.English)
        {
            Code_Tools.setImage(_Button_Restart, "TeachButton/teach_button_00", "TeachButton/teach_button_10");
        }
        else
        {
            Code_Tools.setImage(_Button_Restart, "Game/game_button_restart", true);
        }
        Code_Tools.setImage(_Button_MainMenu, "Common/return_orange", "Common/return_blue");
        Code_Tools.setImage(_Image_Text_View, "Options/viewmode");
        Code_Tools.setImage(_Image_Text_View_In, "Options/view_driver");
        Code_Tools.setImage(_Image_Text_View_Left, "Options/view_leftmirror");
        Code_Tools.setImage(_Image_Text_View_Out, "Options/view_outcar");
        Code_Tools.setImage(_Image_Text_View_Right, "Options/view_rightmirror");
        Code_Tools.setImage(_Image_Explain_Window, "Common/window_clean");
        Code_Tools.setImage(_Button_Explain_Continue, "Game/game_button_resure", true);
        Code_Tools.setImage(_Button_Explain_NotShow, "Game/game_button_notshow", true);
        Code_Tools.setImage(_Button_Explain_MainMenu, "Game/game_button_main0", true);
	}

    public static iGUICode_ReverseParkingDemo getInstance()
    {
        return instance;
    }

	void Start () 
	{
        Code_GameSave.getInstance().setButtonSound(root1);
        drawSettings();
        // Music is muted through the AudioSource on the music image, so that object must carry
        // one.
        _Image_Music.audio.mute = !Code_GameSave.getInstance().m_GameData.nMusic;
        // SendMessage reaches every script on this GameObject that has a setCanPlay method.
        gameObject.SendMessage("setCanPlay", Code_GameSave.getInstance().m_GameData.nSound);
        label_level.label.text = LanguageText.curExplainString[0];
        // GameObject.Find only sees active objects, so the object is hidden only if it is
        // currently active.
        GameObject padel = GameObject.Find("Padel");
        if (padel)
        {
	        padel.SetActive(false);
        }
    }

    public void container_pause_Enable(iGUIContainer caller)
    {
        button_menu.passive = true;
        // Stops scaled time while the pause window is open; continue, restart and main menu set it
        // back to 1.
        Time.timeScale = 0;
        // Passes this GameObject to getCameraPos on the view object while the window opens.
        m_ChangeViewBotton.SendMessage("getCameraPos", gameObject);
        gameObject.SendMessage("setCanPlaySound", false);
    }

    public void container_pause_Disable(iGUIContainer caller)
    {
        // Only the sound is restored here; time scale and the menu button are reset by the
        // window's buttons.
        gameObject.SendMessage("setCanPlaySound", Code_GameSave.getInstance().m_GameData.nSound);
    }

    public void receiveCameraPos(int n)
    {
        // Clears all four view boxes before ticking one, so exactly one stays set; for n = 2 the
        // values become false, false, true, false, and n must lie in 0 to 3.
        for (int i = 0; i < 4; i ++)
        {
            checkboxGroup1.values[i] = false;
        }
        checkboxGroup1.values[n] = true;
    }

    public void button_pause_continue_ClickUp(iGUIButton caller)
    {
        button_menu.passive = false;
        Time.timeScale = 1;
    }

    public void button_pause_restart_ClickUp(iGUIButton caller)
    {
        // Closes the pause window first, then hands the restart to ParkingExplain.
        container_pause.setEnabled(false);
        ParkingExplain.getInstance().Restart();
    }

    public void button_pause_main_ClickUp(iGUIButton caller)
    {
        // Time.timeScale is static and survives a scene load, so it is reset before leaving for
        // the main scene.
        Time.timeScale = 1;
        Code_Tools.LoadLevel(SceneName.nMainScene, false);
    }

    public void button_pause_music_ClickUp(iGUIButton caller)
    {
        Code_GameSave save = Code_GameSave.getInstance();
        // For example, music on becomes off, the button shows the off image, the file is saved and
        // the music source is muted.
        save.m_GameData.nMusic = !save.m_GameData.nMusic;
        drawSettings();
        save.SaveFile();
        _Image_Music.audio.mute = !save.m_GameData.nMusic;
    }

    public void button_pause_sound_ClickUp(iGUIButton caller)
    {
        Code_GameSave save = Code_GameSave.getInstance();
        save.m_GameData.nSound = !save.m_GameData.nSound;
        drawSettings();
        save.SaveFile();
        // The level's own sound follows the setting again when the pause window closes.
        save.setButtonSound(root1);
    }

    /// <summary>The music and sound buttons drawn on or off as the saved settings are.</summary>
    void drawSettings()
    {
        GameData data = Code_GameSave.getInstance().m_GameData;
        string music = data.nMusic ? "Game/game_button_music_on" : "Game/game_button_music_off";
        string sound = data.nSound ? "Game/game_button_sound_on" : "Game/game_button_sound_off";
        Code_Tools.setImage(_Button_Music, music, music);
        Code_Tools.setImage(_Button_Sound, sound, sound);
    }

    public void checkboxGroup1_ValueChange(iGUICheckboxGroup caller)
    {
        // The selected index uses the same 0 to 3 order that receiveCameraPos writes back.
        m_ChangeViewBotton.SendMessage("changeView", caller.selectedIndex);
    }



    public void container_explain_Enable(iGUIContainer caller)
    {
        // Freezes the game like the pause window does, but without asking for the camera view.
        button_menu.passive = true;
        gameObject.SendMessage("setCanPlaySound", false);
        Time.timeScale = 0;
    }

    public void container_explain_Disable(iGUIContainer caller)
    {
        // Unlike the pause window, closing the explanation undoes the freeze here itself.
        button_menu.passive = false;
        Time.timeScale = 1;
        gameObject.SendMessage("setCanPlaySound", Code_GameSave.getInstance().m_GameData.nSound);
    }

    public void button_explain_continue_ClickUp(iGUIButton caller)
    {
        // The explanation's continue, not-show and main-menu choices are handled by
        // ParkingExplain.
        ParkingExplain.getInstance().OnContinue();
    }

    public void button_explain_notshow_ClickUp(iGUIButton caller)
    {
        ParkingExplain.getInstance().OnNotShow();
    }
}
