/*
 * A touch release makes choiseCar show the lost car when choiseState is CHOISE.LOST, and the next
 * car otherwise.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCar_js : MonoBehaviour {
	
	public ChoiseCarCamera choiseCar;
	public CHOISE choiseState;

	public void  Start (){
	
	}
	
	public void  Update (){
		
	}
	
	public void On_TouchUp (Gesture gesture) {
	Debug.Log("On_TouchUp");
		if(choiseState==CHOISE.LOST){
			choiseCar.showLostCar();
		}else{
			choiseCar.showNextCar();
		}
		
	}
}
