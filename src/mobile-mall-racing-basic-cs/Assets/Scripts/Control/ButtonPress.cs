/*
 * Switches this button's sprite between onUp and onDown. The sprite is onDown only when the
 * nearest layer-12 collider under the pointer has the same name as this object. On mobile (isPc
 * false) only the first touch is tested, and no touch means onUp. On PC the mouse is used. Any
 * layer-12 hit other than "spate" or "introBackground" also sets the shared hover cursor, and a
 * miss restores the default cursor. Start must find "Main Camera" and GeneralScript before Update
 * can run.
 */
using UnityEngine;

public class ButtonPress : MonoBehaviour {

	public Sprite onUp;
	public Sprite onDown;

	GeneralScript generalScript;
	public Texture2D cursorImage;
	private bool showCursor;
	GameObject mainCamera;
	private bool hoverCursorActive;
	private bool defaultCursorActive;
	private int cursorWidth   = 25;
	private int cursorHeight  = 25;
	private string defaultResource  = "Hand";

	void Start () {
		
		mainCamera = GameObject.Find("Main Camera");
	
		if (!cursorImage) {
			// Falls back to the "Hand" texture from a Resources folder when none is assigned.
			cursorImage = (Texture2D)Resources.Load ( defaultResource);
		} 
		
		generalScript = GameObject.Find ("GeneralScript").GetComponent ("GeneralScript") as GeneralScript;
		
	}
	void Update(){
		
		if(generalScript.isPc == false){
			
			if (Input.touchCount > 0){
				Touch touch = Input.GetTouch(0);
				RaycastHit hitInfo;
				Ray ray = mainCamera.camera.ScreenPointToRay(touch.position);
				// Only the nearest hit on layer 12 counts, so a layer-12 collider in front of the
				// button hides it.
				if (Physics.Raycast (ray, out hitInfo, Mathf.Infinity, 1 << 12)) {
					// Matching is by name, so every button with the same name shows as pressed.
					if(hitInfo.collider.name == gameObject.transform.gameObject.name){
						gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onDown;
					}
					else{
						gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onUp;
					}
				}
				else{
					gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onUp;
				}
			}else{
				gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onUp;
			}
		}
		else{
			
			RaycastHit hitInfo;
			Ray ray = mainCamera.camera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast (ray, out hitInfo, Mathf.Infinity, 1 << 12)) {
				// These two names are the only layer-12 colliders that keep the default cursor.
				if(hitInfo.collider.name != "spate" && hitInfo.collider.name != "introBackground"){
					GeneralScript.cursorManager.SetHoverCursor();
				}else{
					GeneralScript.cursorManager.SetDefaultCursor();
				}
				
				if(hitInfo.collider.name == gameObject.transform.gameObject.name){
					gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onDown;
				}
				else{
					gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onUp;
				}
			}
			else{
				gameObject.transform.gameObject.GetComponent<SpriteRenderer>().sprite = onUp;
				GeneralScript.cursorManager.SetDefaultCursor();
			}
		}
	}
}
