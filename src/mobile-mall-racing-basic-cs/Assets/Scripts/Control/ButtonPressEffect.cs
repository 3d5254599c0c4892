/*
 * Gives scale feedback to a button on layer 12. On PC the button takes scaleDown while the mouse
 * is over it, and scaleUp otherwise. The cursor is switched as in the sprite version: hover over
 * any layer-12 collider except "spate" and "introBackground". On touch devices scale changes only
 * when a touch starts or ends, so the button stays scaled down while a finger is held. Touches are
 * handled in order, so a later touch in the same frame can undo an earlier one.
 */
using UnityEngine;

public class ButtonPressEffect : MonoBehaviour {

	public Texture2D cursorImage;
	public Texture2D defaultCursorImage;
	private bool showCursor;
	GeneralScript generalScript;
	GameObject mainCamera;
	private bool hoverCursorActive;
	private bool defaultCursorActive;
	
	public float scaleUp;
	public float scaleDown;
	
	private int cursorWidth   = 25;
	private int cursorHeight  = 25;
	
	private string defaultResource  = "Hand";
	private string defaultCursor    = "Normal";
	
	
	void Start () {
		
		generalScript = GameObject.Find ("GeneralScript").GetComponent ("GeneralScript") as GeneralScript;
		mainCamera = GameObject.Find("Main Camera");
		// Missing textures are loaded from Resources: "Hand" for hover and "Normal" for the
		// default cursor.
		if (!cursorImage) {
			cursorImage = (Texture2D)Resources.Load ( defaultResource);
		} 
		if (!defaultCursorImage) {
			defaultCursorImage = (Texture2D)Resources.Load ( defaultCursor);
		} 
		
		
		
	}
	void Update(){
		

		if(generalScript.isPc == true){
			
			RaycastHit hitInfo;
			Ray ray = mainCamera.camera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast (ray, out hitInfo, Mathf.Infinity, 1 << 12)) {
				if(hitInfo.collider.name != "spate" && hitInfo.collider.name != "introBackground"){
					GeneralScript.cursorManager.SetHoverCursor();
				}else{
					GeneralScript.cursorManager.SetDefaultCursor();
				}
				if(hitInfo.collider.name == gameObject.transform.gameObject.name){

					// Vector3 != compares within a small tolerance, so the scale is assigned only
					// when it changes.
					if(gameObject.transform.localScale != new Vector3(scaleDown, scaleDown, scaleDown)){
						gameObject.transform.localScale = new Vector3(scaleDown, scaleDown, scaleDown);
					}
				
				}
				else{
					// Another layer-12 collider is under the mouse: restore the full scale.
					gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
				}
			}
			else{
				if(gameObject.transform.localScale != new Vector3(scaleUp, scaleUp, scaleUp)){
					gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
				}
				GeneralScript.cursorManager.SetDefaultCursor();
			}
		}
		else{
			if (Input.touchCount > 0){
				foreach (Touch touch in Input.touches) 
				{ 
					// Only a touch that has just begun is tested against the button. Moving a
					// finger onto the button does not press it.
					if (touch.phase == TouchPhase.Began) 
					{
						RaycastHit hit;
							Ray ray = mainCamera.camera.ScreenPointToRay(touch.position);
							if (Physics.Raycast (ray, out hit, Mathf.Infinity, 1 << 12)) {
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
					// Any touch ending or being cancelled resets the scale, even if a different
					// finger is still on the button.
					if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
						gameObject.transform.localScale = new Vector3(scaleUp, scaleUp, scaleUp);
					}
				}
			}
		}
		 
	}
}
