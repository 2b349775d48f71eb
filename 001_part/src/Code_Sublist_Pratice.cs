/*
 * Practice-mode subject menu: Awake sets the window and button art, and OnButton routes each click
 * by comparing the caller with the five buttons. The written, site and road buttons pop their list
 * scenes through ProcessControl, while free practice loads the "FreePractice" level directly by
 * name.
 */
using UnityEngine;
using iGUI;

public class Code_Sublist_Pratice : MonoBehaviour {
    public iGUIImage _Image_Window;
    public iGUIButton _Button_Return;
	public iGUIButton _Button_Written;
	public iGUIButton _Button_Site;
	public iGUIButton _Button_Road;
	public iGUIButton _Button_FreePractice;

	private static Code_Sublist_Pratice instance;
    public static Code_Sublist_Pratice getInstance()
    {
	    return instance;
    } 

	void Awake(){
		instance = this;

		Code_Tools.setImage(_Image_Window,"Common/window_clean");
		Code_Tools.setImage(_Button_Return,"Common/return_orange","Common/return_blue");
		Code_Tools.setImage(_Button_Written,"SubjectList/subject_0_orange","SubjectList/subject_0_blue");
		Code_Tools.setImage(_Button_Site,"SubjectList/subject_1_orange","SubjectList/subject_1_blue");
		Code_Tools.setImage(_Button_Road,"SubjectList/subject_2_orange","SubjectList/subject_2_blue");
		Debug.Log("_Button_FreePractice = " + _Button_FreePractice);
		Code_Tools.setImage(_Button_FreePractice,"SubjectList/free_test_normal","SubjectList/free_test_pushed");
		Debug.Log("SubjectList = " + _Button_FreePractice);
	}
	void Start(){
		
	}
	private void OnReturn(iGUIButton caller){
		
		// Return closes this screen, while the subject buttons open the written, site and road lists.
		ProcessControl.PushSceneButton(caller,(int)EnumScene.SubjectList_Prat);
	}
	private void OnWritten(iGUIButton caller){
		ProcessControl.PopSceneButton(caller,(int)EnumScene.WrittenListScene);
	}

	private void OnSite(iGUIButton caller){
		ProcessControl.PopSceneButton(caller,(int)EnumScene.SitesList_Prat);
	}
	private void OnRoad(iGUIButton caller){
		ProcessControl.PopSceneButton(caller,(int)EnumScene.RoadList_Prat);
	}
	private void OnFreePractice(iGUIButton caller){
		// Loads the level by name instead of going through ProcessControl as the other handlers
		// do.
		Code_Tools.LoadLevel("FreePractice");
	}
	/// <summary>
	/// A caller that matches none of the five buttons is ignored.
	/// </summary>
	public void OnButton(iGUIButton caller){

		if (caller.Equals(_Button_Return))
		{
			OnReturn(caller);
		}
		else if (caller.Equals(_Button_Written))
		{
			OnWritten(caller);
		}
		else if (caller.Equals(_Button_Site))
		{
			OnSite(caller);
		}
		else if (caller.Equals(_Button_Road))
		{
			OnRoad(caller);
		}
		else if (caller.Equals(_Button_FreePractice))
		{
			OnFreePractice(caller);
		}
	}
}
