using UnityEngine;
using iGUI;

public class iGUICode_Written_Scene : MonoBehaviour
{
	// The IGUI variables will be automatically assigned in run-time.
	[HideInInspector]
	public iGUIPanel panel3 ; 
	[HideInInspector]
	public iGUILabel label2 ; 
	[HideInInspector]
	public iGUIScrollView scrollView1 ; 
	[HideInInspector]
	public iGUIImage image_music ; 
	[HideInInspector]
	public iGUIImage image7 ; 
	[HideInInspector]
	public iGUIContainer container7 ; 
	[HideInInspector]
	public iGUIImage image6 ; 
	[HideInInspector]
	public iGUIImage image4 ; 
	[HideInInspector]
	public iGUIButton button6 ; 
	[HideInInspector]
	public iGUIContainer container6 ; 
	[HideInInspector]
	public iGUIButton button5 ; 
	[HideInInspector]
	public iGUIContainer container5 ; 
	[HideInInspector]
	public iGUIContainer container4 ; 
	[HideInInspector]
	public iGUIImage image3 ; 
	[HideInInspector]
	public iGUIContainer container3 ; 
	[HideInInspector]
	public iGUIButton button4 ; 
	[HideInInspector]
	public iGUIButton button2 ; 
	[HideInInspector]
	public iGUIButton button1 ; 
	[HideInInspector]
	public iGUIImage image2 ; 
	[HideInInspector]
	public iGUIContainer container1 ; 
	[HideInInspector]
	public iGUIRoot root1 ; 

	
	private static iGUICode_Written_Scene instance;
	
	public iGUICode_Written_Scene()
	{
	}

	private void Awake()
	{
		// Each new instance overwrites this field and it is never cleared, so getInstance returns
		// the most recently awoken screen, or null before any Awake has run.
		instance = this ;
	}

	/// <summary>
	/// Other scripts should call this no earlier than their own Start, since this may not have run
	/// Awake yet.
	/// </summary>
	public static iGUICode_Written_Scene getInstance()
	{
		return instance ; 
	}
	
	// The following methods are called only once when the scene starts to initialize its values/components.
        private void Start() {
                // Start runs after every Awake in the scene, so the shared save object is expected
                // to exist by now. Button sounds are applied to the whole root so every control
                // under it is covered.
                Code_GameSave.getInstance().setButtonSound(root1) ; 
                Code_GameSave.getInstance().setImageMusic(image_music) ;
        }

	// The following methods are linked with the event handler of the corresponding IGUI elements.
	
	// Executed when the state of iGUIButton buttonWritten changes to Up from any other states.
	public void buttonWritten_ClickUp ( iGUIButton caller )
	{
            // Every written-screen button funnels through one handler, which tells them apart by
            // the caller passed on.
            WrittenScene.getInstance.OnButton(caller) ;
	}

	// Executed when the state of iGUIContainer container_popup changes to Highlighted from any other states.
	public void container_popup_Enable ( iGUIContainer caller ) 
	{
            // Layer enabling follows the container's highlight state, so popup input is active
            // only while the popup container is highlighted.
            WrittenPopUp.getInstance.enabledLayer() ;
	}

	// Executed when the state of iGUIContainer container_popup changes to Normal from any other states.
	public void container_popup_Disable ( iGUIContainer caller ) 
	{
            WrittenPopUp.getInstance.disabledLayer() ;
	}

	// Executed when the state of iGUIButton buttonPopUp changes to Up from any other states.
	public void buttonPopUp_ClickUp ( iGUIButton caller )
	{
            WrittenPopUp.getInstance.OnButton(caller) ;
	}

        /// <summary>
        /// The slider's new value is not passed on; the popup logic is expected to read it from its
        /// own slider.
        /// </summary>
        public void intHorizontalSlider1_ValueChange( iGUIIntHorizontalSlider caller )
        {
            WrittenPopUp.getInstance.intHorizontalSlider1_ValueChange() ; 
        }

	// Executed when the state of iGUIContainer container_tables changes to Highlighted from any other states.
	public void container_tables_Enable ( iGUIContainer caller ) 
	{
            // Same pattern as the popup: the tables layer is switched on and off by the
            // container's highlight and normal state changes.
            WrittenTables.getInstance.enabledLayer() ;
	}

	// Executed when the state of iGUIContainer container_tables changes to Normal from any other states.
	public void container_tables_Disable ( iGUIContainer caller ) 
	{
            WrittenTables.getInstance.disabledLayer() ;
	}

	// Executed when the state of iGUIButton buttonTables changes to Up from any other states.
	public void buttonTables_ClickUp ( iGUIButton caller )
	{
            WrittenTables.getInstance.OnButton(caller) ;
	}
	
}
