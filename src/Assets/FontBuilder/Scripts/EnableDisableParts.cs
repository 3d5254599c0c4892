/*
 * Turns on every child of this object, then turns off by name the motor, body and wheel variants
 * not matching the upgrade levels on GeneralScript; Start must run before EnableDisable.
 */
using UnityEngine;

public class EnableDisableParts : MonoBehaviour {
	
	GeneralScript generalScript;

	// Use this for initialization
	void Start () {
		generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
	}
	
	//aici se activeaza in permansenta doar jucatorul, restu sunt inactivi
	public void EnableDisable(){
		// All children are activated first because GameObject.Find only returns active objects.
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActiveRecursively(true);
		}
		
		for(int i = 1; i <= 5; i++){
			// Below level 4 only higher motors are hidden: motorUpgrade 2 hides Motor3 to Motor5
			// and leaves Motor1 and Motor2 on; at 4 or 5 every other motor is hidden.
			if(generalScript.motorUpgrade < 4 && generalScript.motorUpgrade+i <= 5){
				GameObject.Find("Motor" + (generalScript.motorUpgrade+i).ToString()).SetActive(false);
			}else{
				if(i != generalScript.motorUpgrade && generalScript.motorUpgrade >= 4){
					GameObject.Find("Motor" + i.ToString()).SetActive(false);
				}
			}
			//dezactivare carserie inutila
			if(i != generalScript.caroserieUpgrade){
				GameObject.Find("Caroserie" + i.ToString()).SetActive(false);
			}
		}
		
		//dezactivare roti
		for(int i = 0; i <= 5; i++){
			// Wheels run from 0 to 5, so level 0 keeps the RoataXX0 set.
			if(i != generalScript.rotiUpgrade){
				GameObject.Find("RoataFL" + i.ToString()).SetActive(false);	
				GameObject.Find("RoataRL" + i.ToString()).SetActive(false);	
				GameObject.Find("RoataFR" + i.ToString()).SetActive(false);	
				GameObject.Find("RoataRR" + i.ToString()).SetActive(false);	
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
