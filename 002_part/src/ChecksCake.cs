/*
 * Judges a driving run past six cakes. On each LateUpdate it reads the player car's signed forward
 * speed, records when any of the four wheels' downward hits lands on a cake, and checks that the
 * cakes' child triggers fire in order 1 to 6. Faults go to MainControl.OnCrash with a code.
 * Reaching the end area with every cake trigger fired calls OnLevelUP. Start must run first,
 * because it finds the car, cakes, triggers, wheels, end area and MainControl by scene name and
 * path. The isUpdate flag stops judging after an ordering fault or the end area, and GameReStart
 * clears all flags so a new run can be judged.
 */
using UnityEngine;

[System.Serializable]
public class ChecksCake : MonoBehaviour {
	/// <summary>
	/// These are filled in Start by scene lookup only when left unassigned in the inspector; the
	/// wheels are found under the car at Cardisplay/car_out.
	/// </summary>
	public Transform playerCar;
	public Wheel wheelFL, wheelFR, wheelRL, wheelRR;
	
	public Transform cake1;
	public Transform cake2;
	public Transform cake3;
	public Transform cake4;
	public Transform cake5;
	public Transform cake6;
	public Transform roadBorderLeft;
	public Transform roadBorderRight;
	
	public ObjectTrigger endArea;
	/// <summary>
	/// Holds cake1 to cake6 in that order; only the end-area check in LateUpdate reads it.
	/// </summary>
	public UnityScript.Lang.Array cakeArray;
	
	/// <summary>
	/// Each flag turns true once any wheel's downward hit lands on that cake, and stays true until
	/// GameReStart or Start clears it.
	/// </summary>
	private bool isCakeCollision1;
	private bool isCakeCollision2;
	private bool isCakeCollision3;
	private bool isCakeCollision4;
	private bool isCakeCollision5;
	private bool isCakeCollision6;
	
	/// <summary>
	/// Start always overwrites these with the ObjectTrigger on each cake's first child, whatever
	/// the inspector held.
	/// </summary>
	public ObjectTrigger cakeTriged1;
	public ObjectTrigger cakeTriged2;
	public ObjectTrigger cakeTriged3;
	public ObjectTrigger cakeTriged4;
	public ObjectTrigger cakeTriged5;
	public ObjectTrigger cakeTriged6;
	
	public MainControl mainControl;
	
	/// <summary>
	/// While isUpdate is false, LateUpdate returns at once; isRunning records that the car has once
	/// moved forward faster than 0.5.
	/// </summary>
	private bool	isUpdate = true;
	private bool isRunning = false;
	// Use this for initialization
	public void  Start (){
		cakeArray = new UnityScript.Lang.Array();
		if (!playerCar)
        {
			playerCar = GameObject.Find("PlayerCar").transform;
			if (!playerCar) Debug.LogWarning("playerCar is null!");
		}
		
		if (!cake1)
        {
			cake1 = GameObject.Find("Cake01").transform;
			if (!cake1) Debug.LogWarning("cake1 is null!");
		}
		cakeArray.Add(cake1);
		// Assumes the cake's first child carries the ObjectTrigger; the end-area loop reads the
		// same child again.
		cakeTriged1 =  (ObjectTrigger) cake1.GetChild(0).GetComponent(typeof(ObjectTrigger));
		if (!cake2)
        {
			cake2 = GameObject.Find("Cake02").transform;
			if (!cake2) Debug.LogWarning("cake2 is null!");
		}
		cakeArray.Add(cake2);
		cakeTriged2 =  (ObjectTrigger) cake2.GetChild(0).GetComponent(typeof(ObjectTrigger));
		if (!cake3)
        {
			cake3 = GameObject.Find("Cake03").transform;
			if (!cake3) Debug.LogWarning("cake3 is null!");
		}
		cakeArray.Add(cake3);
		cakeTriged3 = (ObjectTrigger) cake3.GetChild(0).GetComponent(typeof(ObjectTrigger));
		if (!cake4)
        {
			cake4 = GameObject.Find("Cake04").transform;
			if (!cake4) Debug.LogWarning("cake4 is null!");
		}
		cakeArray.Add(cake4);
		cakeTriged4 = (ObjectTrigger) cake4.GetChild(0).GetComponent(typeof(ObjectTrigger));
		if (!cake5)
        {
			cake5 = GameObject.Find("Cake05").transform;
			if (!cake5) Debug.LogWarning("cake5 is null!");
		}
		cakeArray.Add(cake5);
		cakeTriged5 = (ObjectTrigger) cake5.GetChild(0).GetComponent(typeof(ObjectTrigger));
		if (!cake6)
        {
			cake6 = GameObject.Find("Cake06").transform;
			if (!cake6) Debug.LogWarning("cake6 is null!");
		}
		cakeArray.Add(cake6);
		cakeTriged6 = (ObjectTrigger) cake6.GetChild(0).GetComponent(typeof(ObjectTrigger));
		
		if (!wheelFL)
        {
			wheelFL = (Wheel) playerCar.Find("Cardisplay/car_out/wheelFL").GetComponent(typeof(Wheel));
		}
		if (!wheelFR)
        {
			wheelFR = (Wheel) playerCar.Find("Cardisplay/car_out/wheelFR").GetComponent(typeof(Wheel));
		}
		if (!wheelRL)
        {
			wheelRL = (Wheel) playerCar.Find("Cardisplay/car_out/wheelRL").GetComponent(typeof(Wheel));
		}
		if (!wheelRR)
        {
			wheelRR = (Wheel) playerCar.Find("Cardisplay/car_out/wheelRR").GetComponent(typeof(Wheel));
		}
		if( !endArea )
			endArea = (ObjectTrigger) GameObject.Find("EndArea").GetComponent(typeof(ObjectTrigger));
		
		
		// Unlike the other references, this one is looked up every time, so an inspector value is
		// replaced.
		mainControl = (MainControl) GameObject.Find("GUI_Game").GetComponent(typeof(MainControl));
				
		isCakeCollision1 = false;
        isCakeCollision2 = false;
        isCakeCollision3 = false;
        isCakeCollision4 = false;
        isCakeCollision5 = false;
        isCakeCollision6 = false;
		
	}
	
	public void  LateUpdate (){
		if( !isUpdate )
			return ;
		var forward =  0.0f;
		// Projects the rigidbody velocity onto the car's forward axis to give a signed forward
		// speed: velocity (0,0,-2) with forward (0,0,1) gives -2.
		forward = Vector3.Dot(playerCar.rigidbody.velocity, playerCar.forward );
		if( !isRunning )
		{
			// Before the car has moved forward, reversing faster than 0.5 reports code 2; passing
			// +0.5 switches to the running check below.
			if( forward < -0.50f )
				endForFoul(2);
			
			if( forward > 0.50f )
				isRunning = true;
		}
		else
		{
			// Once running, any forward speed under 0.5, including a stop or a slowdown, reports
			// code 101 on each such frame.
			if( forward < 0.50f )
				endForFoul(101);
		}
		
		//撞上蛋糕的特殊碰撞
		if( wheelFL.hitDown.collider )
		{
			// Cakes are matched by collider name, so any collider sharing a cake's name also
			// counts.
			if( wheelFL.hitDown.collider.name == cake1.name )
				if( !isCakeCollision1 )
					isCakeCollision1 = true;
			
			if( wheelFL.hitDown.collider.name == cake2.name )
				if( !isCakeCollision2 )
					isCakeCollision2 = true;
			if( wheelFL.hitDown.collider.name == cake3.name )
				if( !isCakeCollision3 )
					isCakeCollision3 = true;
			if( wheelFL.hitDown.collider.name == cake4.name )
				if( !isCakeCollision4 )
					isCakeCollision4 = true;
			if( wheelFL.hitDown.collider.name == cake5.name )
				if( !isCakeCollision5 )
					isCakeCollision5 = true;
			if( wheelFL.hitDown.collider.name == cake6.name )
				if( !isCakeCollision6 )
					isCakeCollision6 = true;
		}
		
		//撞上蛋糕的特殊碰撞
		if( wheelFR.hitDown.collider )
		{
			if( wheelFR.hitDown.collider.name == cake1.name )
				if( !isCakeCollision1 )
					isCakeCollision1 = true;
			
			if( wheelFR.hitDown.collider.name == cake2.name )
				if( !isCakeCollision2 )
					isCakeCollision2 = true;
			
			if( wheelFR.hitDown.collider.name == cake3.name )
				if( !isCakeCollision3 )
					isCakeCollision3 = true;
			if( wheelFR.hitDown.collider.name == cake4.name )
				if( !isCakeCollision4 )
					isCakeCollision4 = true;
			if( wheelFR.hitDown.collider.name == cake5.name )
				if( !isCakeCollision5 )
					isCakeCollision5 = true;
			if( wheelFR.hitDown.collider.name == cake6.name )
				if( !isCakeCollision6 )
					isCakeCollision6 = true;
		}
		
		//撞上蛋糕的特殊碰撞
		if( wheelRL.hitDown.collider )
		{
			if( wheelRL.hitDown.collider.name == cake1.name )
				if( !isCakeCollision1 )
					isCakeCollision1 = true;
			
			if( wheelRL.hitDown.collider.name == cake2.name )
				if( !isCakeCollision2 )
					isCakeCollision2 = true;
			
			if( wheelRL.hitDown.collider.name == cake3.name )
				if( !isCakeCollision3 )
					isCakeCollision3 = true;
			if( wheelRL.hitDown.collider.name == cake4.name )
				if( !isCakeCollision4 )
					isCakeCollision4 = true;
			if( wheelRL.hitDown.collider.name == cake5.name )
				if( !isCakeCollision5 )
					isCakeCollision5 = true;
			if( wheelRL.hitDown.collider.name == cake6.name )
				if( !isCakeCollision6 )
					isCakeCollision6 = true;
		}
		
		if( wheelRR.hitDown.collider )
		{
			//撞上蛋糕的特殊碰撞
			if( wheelRR.hitDown.collider.name == cake1.name )
				if( !isCakeCollision1 )
					isCakeCollision1 = true;
			
			if( wheelRR.hitDown.collider.name == cake2.name )
				if( !isCakeCollision2 )
					isCakeCollision2 = true;
			
			if( wheelRR.hitDown.collider.name == cake3.name )
				if( !isCakeCollision3 )
					isCakeCollision3 = true;
			if( wheelRR.hitDown.collider.name == cake4.name )
				if( !isCakeCollision4 )
					isCakeCollision4 = true;
			if( wheelRR.hitDown.collider.name == cake5.name )
				if( !isCakeCollision5 )
					isCakeCollision5 = true;
			if( wheelRR.hitDown.collider.name == cake6.name )
				if( !isCakeCollision6 )
					isCakeCollision6 = true;
		}
		

		
		//	-----撞上蛋糕则失败-----
		
		if( isCakeCollision1 )
		{
			// isUpdate is left true here, so while the flag stays set, OnCrash(0) is sent again on
			// every later frame.
			endForFoul(0);
		}
		// Order rule: if cake 2's trigger fires before cake 1's, judging ends with code 1; the
		// same check repeats for each neighbouring pair up to 6.
		if( cakeTriged2.isTriged )
			if( !cakeTriged1.isTriged )
			{
				endForFoul(1);
				isUpdate = false;
			}
		
		
		if( isCakeCollision2 )
		{
			endForFoul(0);
		}
		
		if( cakeTriged3.isTriged )
			if( !cakeTriged2.isTriged )
			{
				endForFoul(1);
				isUpdate = false;
			}
		
		if( isCakeCollision3 )
		{
			endForFoul(0);
		}
		
		if( cakeTriged4.isTriged )
			if( !cakeTriged3.isTriged )
			{
				endForFoul(1);
				isUpdate = false;
			}
		
		if( isCakeCollision4 )
		{
			endForFoul(0);
		}
		
		if( cakeTriged5.isTriged )
			if( !cakeTriged4.isTriged )
			{
				endForFoul(1);
				isUpdate = false;
			}
		
		if( isCakeCollision5 )
		{
			endForFoul(0);
		}
		
		if( cakeTriged6.isTriged )
			if( !cakeTriged5.isTriged )
			{
				endForFoul(1);
				isUpdate = false;
			}
		if( isCakeCollision6 )
		{
			endForFoul(0);
		}
		
		
		// isUpdate is cleared first so the result decided below is reported on this frame only.
		if( endArea.isTriged )
		{
			isUpdate = false;
			// Any cake whose trigger never fired ends the run with code 1 and returns before
			// levelUp; for example, triggers 1 to 5 fired but 6 not gives code 1.
			for( var i = 0; i < cakeArray.length; i ++ )
			{
				var cake = cakeArray[i] as Transform;
				var cakeTrigger = (ObjectTrigger) cake.GetChild(0).GetComponent(typeof(ObjectTrigger));
				if( !cakeTrigger.isTriged )
				{
					endForFoul(1);//蛋糕没有通过，没有成功
					return ;
				}
			}
			
			
			
			levelUp();//判断结果
			
			
		}
		
	}
	
	
	
	/// <summary>
	/// The trigger and touch flags are cleared, and the judging starts again as at the start.
	/// </summary>
	public void  GameReStart (){
		Debug.Log("function GameReStart!");
		cakeTriged1.isTriged = false;
		cakeTriged2.isTriged = false;
		cakeTriged3.isTriged = false;
		cakeTriged4.isTriged = false;
		cakeTriged5.isTriged = false;
		cakeTriged6.isTriged = false;
		isCakeCollision1 = false;
		isCakeCollision2 = false;
		isCakeCollision3 = false;
		isCakeCollision4 = false;
		isCakeCollision5 = false;
		isCakeCollision6 = false;
		endArea.isTriged = false;
		isUpdate = true;
		// Clearing isRunning re-arms the pre-start reversing check (code 2) until the car again
		// passes 0.5 forward.
		isRunning = false;
	}
	
	
	/// <summary>
	/// Passes the fault code straight to MainControl.OnCrash; it does not stop judging by itself.
	/// </summary>
	public void  endForFoul ( int index  ){
		mainControl.OnCrash(index);
	}
	
	
	/// <summary>
	/// Reached only from the end-area branch after every cake trigger has fired.
	/// </summary>
	public void  levelUp (){
		mainControl.OnLevelUP();
	}
	
}
