/*
 * On Start, reads firstTime from GeneralScript. A value of 1 hides button_Continue; any other
 * value shows it and hides button_Arcade.
 */
using UnityEngine;

public class HideButton : MonoBehaviour
{

	private GeneralScript	generalScript;
	
	void Start ()
	{
		generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
		
		if(generalScript.firstTime == 1)
		{
		   GameObject.Find("button_Continue").SetActive(false);			
		}
		else
		{
		   GameObject.Find("button_Continue").SetActive(true);
		   GameObject.Find("button_Arcade").SetActive(false);
		}
		   
	}
	

	void Update ()
	{
	
	}
}
