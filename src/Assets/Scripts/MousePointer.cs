using UnityEngine;

public class MousePointer : MonoBehaviour {
	public Texture2D cursorImage; 			//The texture we want to use for the cursor
	private bool showCursor; 					//A boolean to determine whether or not to draw the cursor
	private int cursorWidth = 16; 			//The width of the cursor image
	private int cursorHeight = 16; 			//The height of the cursor image
	private string defaultResource = "Hand";	//The default cursor if none has been set
	 
	// Use this for initialization
	void Start () {
		if(!cursorImage){//If no cursor image has been assigned by the inspector
			//replace it with our preset default image
			cursorImage = (Texture2D)Resources.Load(defaultResource);
			Debug.Log(cursorImage);
		}
	}

	void OnMouseEnter(){
		Debug.Log("Entered");
		// The system cursor is hidden while the texture is drawn over this collider.
		Screen.showCursor=false;
		showCursor=true;
	}
	
	void OnGUI(){
		if(showCursor){
			// GUI y grows downward while mouse y grows upward. Example: height 600 and mouse y 100
			// draw at 500.
			GUI.DrawTexture(new Rect(Input.mousePosition.x,Screen.height - Input.mousePosition.y, cursorWidth, cursorHeight), cursorImage);
		}
	}
	
	void OnMouseExit(){
		Debug.Log("Left");
		showCursor=false;
		Screen.showCursor=true;
	}
}
