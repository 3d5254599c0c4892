/*
 * Polls the controls every frame into static fields, which other code reads through GetInputValues
 * or GetFireState. All values are reset at the start of each Update, so they reflect only the
 * input held in that frame. On PC the arrow keys, LeftAlt and Space drive the values; otherwise
 * touches are raycast against colliders on the "Controls" layer. In Level1 the script also
 * refreshes levelManager.accPress and sets startRace on the first acceleration.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	/// <summary>
	/// The fields are static, so every reader sees the values from the latest Update of any
	/// instance.
	/// </summary>
	private static int accelerate;
	private static int brake;
	private static bool fire;
	private static float tiltAmount;
	private LevelManager levelManager;
	[HideInInspector]
	public bool firstAccPress ;
	private GeneralScript generalScript;
	
  void Start ()        
	{
		// levelManager is looked up only in Level1, and every later use is guarded by the same
		// scene check.
		if(Application.loadedLevelName == "Level1")
		{
		   levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		}
		firstAccPress = true;		
		generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
	}
	void Update ()
	{				
		if(Application.loadedLevelName == "Level1")
		{
		   // accPress is cleared every frame and set again only while accelerate is held.
		   levelManager.accPress = false;	
		}
		
		accelerate = 0;        
		brake = 0;        
		tiltAmount = 0;       
		fire = false;
		
		if(generalScript.isPc)
		{
		   if (Input.GetKey(KeyCode.UpArrow)) 
		  {
			accelerate = 1;
			if(Application.loadedLevelName == "Level1")
			{
			   levelManager.accPress = true;	
			}
			// firstAccPress latches, so startRace is set on the first accelerating frame only.
			if(firstAccPress)
			{
				if(Application.loadedLevelName == "Level1")
				{
				   levelManager.startRace = true;
				}
				firstAccPress = false;
				
				
			}
		          
		  }
		      
		 if (Input.GetKey(KeyCode.DownArrow))
		  {                      
		    brake = 1;           
		  }
		
		// LeftAlt is checked after UpArrow, so holding both keys gives -1.
		if (Input.GetKey(KeyCode.LeftAlt))
		 {                      
		     accelerate = -1;  
		 }
		
		if (Input.GetKey(KeyCode.Space))
		{                     
		    fire = true;              
		}
		
		if (Input.GetKey(KeyCode.LeftArrow))
		 {                      
		    tiltAmount = -0.15f;
		 }
		
		// Right is checked after Left, so holding both gives 0.15.
		if (Input.GetKey(KeyCode.RightArrow))
		 {
		    tiltAmount = 0.15f;
		 }
	      
	      
		}
		if(!generalScript.isPc)
		{
		 if (Input.touchCount > 0) 
			       {
				       // All touches are combined: any touch on a control sets its value, and for
				       // tilt the last matching touch wins.
				       for (int i = 0; i < Input.touchCount; i++) 
				       {
					         Touch touch = Input.GetTouch (i);
					         RaycastHit hit;
					         Ray ray = Camera.main.ScreenPointToRay (touch.position);
					         // Shifting 1 by the layer index builds a mask that limits the raycast
					         // to the "Controls" layer.
					         if (Physics.Raycast (ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer ("Controls"))) 
						   {

							if (hit.collider.name == "Brake") 
							  {
							
								brake = 1;
							
							  }					
							if (hit.collider.name == "Accelerate") 
							  {
								accelerate = 1;
								if(Application.loadedLevelName == "Level1")
								{
								   levelManager.accPress = true;	
								}
								if(firstAccPress)
								{
									if(Application.loadedLevelName == "Level1")
									{
									   levelManager.startRace = true;
									}
									firstAccPress = false;
									
									
								}
						      
							  }					
							if (hit.collider.name == "Left") 
							  {
								tiltAmount = -0.15f;
							  }
					
							if (hit.collider.name == "Right") 
							  {
							   tiltAmount = 0.15f;
							  }
						   }	              
			            }
			       }				
		}
	}
	/// <summary>
	/// Zeroes every value and disables the component. With Update no longer running, the zeros
	/// persist until the component is enabled again.
	/// </summary>
	public void CancelInput() 
	{   
		accelerate = 0;        
		brake = 0;        
		fire = false;  
		tiltAmount = 0;        
		this.enabled = false;
	}
	
	/// <summary>
	/// Returns the values captured by the most recent Update.
	/// </summary>
	public static void GetInputValues(out int _acc, out int _brake, out bool _fire, out float _tiltAmount)
	{  
		_acc = accelerate;
        _brake = brake;               
        _fire = fire;
        _tiltAmount = tiltAmount;
	}
	
	public static void GetFireState(out bool _fire)
   	{
	    _fire = fire;
	}
}
