/*
 * Sets up the title screen's images and buttons, then animates two background light images each
 * frame by swinging their rotation back and forth and pulsing their opacity. The animation state
 * lives in static fields, so it carries over to any later instance instead of restarting. The Sina
 * and Tencent sharing buttons are enabled and textured only for the Chinese language setting.
 * Start and Options open other scenes through ProcessControl.
 */
using UnityEngine;
using iGUI;

public class Code_MainScene : MonoBehaviour {
	
	public iGUIButton	_Button_Sina;
	public iGUIButton	_Button_Tencent;
	public iGUIImage	_Image_Company;
	public iGUIImage	_Image_Title;
	public iGUIButton	_Button_Options;
	public iGUIButton	_Button_Start;
	public iGUIImage	_Image_Light0;
	public iGUIImage	_Image_Light1;
	public iGUIContainer	_Container;
	
	/// <summary>
	/// Light 0 rotates by light_step degrees per frame and reverses at ±30. Light 1 uses the angle2
	/// and step2 fields.
	/// </summary>
	static float		light_step			= 1.0f;
	static double		light_opacity		= 0.3;
	static double		light_opacity_step	= 0.01;
	
	static float		light_angle	= 0;
	
	static float		light_angle2	= 10.0f;
	static double		light_step2	= 0.5;
	static double		light_opacity2		= 0.4;
	static double		light_opacity_step2	= 0.01;
	
	static Code_MainScene instance;
	
	public static Code_MainScene getInstance{
		get{
			return instance;		
		}
	}
	
	// Use this for initialization
	void Awake () {
		instance = this;
		Code_Tools.setImage(_Image_Company,"MainScene/xq_logo_small");
		Code_Tools.setImage(_Image_Title,"MainScene/driving3d");
		Code_Tools.setImage(_Button_Start,"MainScene/start_orange","MainScene/start_blue");
		Code_Tools.setImage(_Button_Options,"MainScene/options_orange","MainScene/options_blue");
		Code_Tools.setImage(_Image_Light0,"Common/background_light");
		Code_Tools.setImage(_Image_Light1,"Common/background_light");
		
		
		// Sharing buttons only show in Chinese.
		if(GameConfig.nLanguage == (int)Language.Chinese)
		{
			_Button_Sina.setEnabled(true);
			_Button_Tencent.setEnabled(true);
			Code_Tools.setImage(_Button_Sina,"PopUp-1/sina_text_blue","PopUp-1/sina_text_orange");
			Code_Tools.setImage(_Button_Tencent,"PopUp-1/tencent_text_blue","PopUp-1/tencent_text_orange");
		}else{
			_Button_Sina.setEnabled(false);
			_Button_Tencent.setEnabled(false);
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Animation pauses while the container is disabled, and the static state resumes where it
		// stopped.
		if(!_Container.enabled)
			return;
		_Image_Light0.setRotation(light_angle);
		light_angle			+= light_step;
		
		// Clamps to the bound and reverses: at step 1 the angle runs 0, 1 … 30 and then back down.
		if(light_angle >= 30.0f){
			light_angle	= 30.0f;
			light_step	= -light_step;
		}
		
		if(light_angle < -30.0f){
			light_angle	= -30.0f;
			light_step	= -light_step;
		}
		
		_Image_Light0.setOpacity((float)light_opacity);
		// light_opacity is read and advanced by both lights, here and again below, so it moves two
		// steps per frame. Either the 0.5 check here or the 1.0 check below can reverse its
		// direction.
		light_opacity	+= light_opacity_step;
		if(light_opacity >= 0.5){
			light_opacity_step	= -light_opacity_step;
		}
		
		if(light_opacity <= 0)
		{
			light_opacity_step	= -light_opacity_step;
		}
		
		_Image_Light1.setRotation(light_angle2);
		light_angle2	+=	(float)light_step2;
		
		// Light 1 reverses at 20 and -30 without clamping the angle to the bound.
		if(light_angle2 >= 20.0f){
			light_step2	= -light_step2;
		}
		
		if(light_angle2 < -30.0f){
			light_step2	= -light_step2;
		}
		
		_Image_Light1.setOpacity((float)light_opacity);
		light_opacity += light_opacity_step;
		
		if(light_opacity >= 1.0){
			light_opacity_step	= -light_opacity_step;
		}
		
		if(light_opacity <= 0)
		{
			light_opacity_step	= -light_opacity_step;
		}
		
		
	}
	
	
	/// <summary>
	/// Start and Options each open their scene through ProcessControl. Other callers are ignored.
	/// </summary>
	public void OnButton(iGUIButton caller){
		if(caller.Equals(_Button_Start)){
			ProcessControl.PopSceneButton(caller,(int)EnumScene.ModeScene_Prat,null);
		}else if(caller.Equals(_Button_Options)){
			ProcessControl.PopSceneButton(caller,(int)EnumScene.OptionScene,null);
		}
	}
	
	
	
	
	
	public void OnSina(){
		Debug.Log("Main:Sina");
		// Logs the click and calls WBLevel with 0 and -1. OnTecent passes 1 instead.
		WeiBo.getInstance.WBLevel(0,-1);
	}
	
	public void OnTecent(){
		Debug.Log("Main:Tencent");
		WeiBo.getInstance.WBLevel(1,-1);
	}
}
