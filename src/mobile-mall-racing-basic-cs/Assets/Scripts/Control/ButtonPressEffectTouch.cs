/*
 * Works like the layer-12 press effect but tests layer 17, using Camera.main, the camera tagged
 * MainCamera. On PC the hover cursor is set only when the mouse is over this button itself. Every
 * instance sets the shared cursor each frame, so when several run, the last one updated that frame
 * decides the cursor. Touch input scales the button down when a touch begins on it and back to
 * scaleUp when any touch ends or is cancelled.
 */
using UnityEngine;

public class ButtonPressEffectTouch : MonoBehaviour {
	
	public Texture2D cursorImage;
	private bool showCursor;
	
	public float scaleUp;
	public float scaleDown;
	
	GeneralScript generalScript;
	
	private int cursorWidth   = 25;
	private int cursorHeight  = 25;
	
	private string defaultResource  = "Hand";
	
	void Start () {
		
		generalScript = GameObject.Find ("GeneralScript").GetComponent ("GeneralScript") as GeneralScript;
		
		if (!cursorImage) {
			cursorImage = (Texture2D)Resources.Load ( defaultResource);
		} 
		
		
		
	}
	void Update(){
		
		if(generalScript.isPc == true){
			
			RaycastHit hitInfo;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast (ray, out hitInfo, Mathf.Infinity, 1 << 17)) {
				// Matching is by collider name, so other buttons with this name react too.
				if(hitInfo.collider.name == gameObject.transform.gameObject.name){
					gameObject.transform.localScale = new Vector3(scaleDown, scaleDown, scaleDown);
					GeneralScript.cursorManager.SetHoverCursor();
				}
				else{
					gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
					GeneralScript.cursorManager.SetDefaultCursor();
				}
			}
			else{
				gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
				GeneralScript.cursorManager.SetDefaultCursor();
			}
			
		}
		else{
			
			
			
			if (Input.touchCount > 0){
				
				foreach (Touch touch in Input.touches) 
				{ 
					if (touch.phase == TouchPhase.Began) 
					{
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						// Only the nearest hit on layer 17 is checked; colliders on other layers
						// do not block it.
						if (Physics.Raycast (ray, out hit, Mathf.Infinity, 1 << 17)) {
							if(hit.collider.name == gameObject.transform.gameObject.name){
								gameObject.transform.localScale = new Vector3(scaleDown, scaleDown, scaleDown);
							}
							else{
								gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
							}
						}else{
							gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
						}
					} 
					if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
						gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
					}
				}
			}
		}
		
	}
}
