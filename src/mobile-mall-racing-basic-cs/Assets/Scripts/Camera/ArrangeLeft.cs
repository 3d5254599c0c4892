/*
 * Once, in Start, moves this object to a corner of the screen, turned into world space by the
 * camera named "Main Camera". screenWidth chooses the right edge (true) or the left edge (false).
 * screenHeight chooses the top (true) or the bottom (false). The four ifs cover every combination
 * of the two flags, so exactly one of them runs.
 */
using UnityEngine;

public class ArrangeLeft : MonoBehaviour {

	/// <summary>
	/// Distance in front of the camera, in world units, at which the screen point is placed.
	/// </summary>
	public float varZ;
	public bool screenWidth = true;
	public bool screenHeight = true;

	// Use this for initialization
	void Start () {
	
		// Screen coordinates start at the bottom-left, so (Screen.width, Screen.height) is the
		// top-right corner.
		if(screenWidth && screenHeight){
			Vector3 newPosition = GameObject.Find("Main Camera").camera.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, varZ));
			gameObject.transform.position = newPosition;
		}
		
		if(screenWidth && !screenHeight){
			Vector3 newPosition1 = GameObject.Find("Main Camera").camera.ScreenToWorldPoint( new Vector3(Screen.width, 0, varZ));
			gameObject.transform.position = newPosition1;
		}
		
		if(!screenWidth && screenHeight){
			Vector3 newPosition2 = GameObject.Find("Main Camera").camera.ScreenToWorldPoint( new Vector3(0, Screen.height, varZ));
			gameObject.transform.position = newPosition2;
		}
		
		if(!screenWidth && !screenHeight){
			Vector3 newPosition4 = GameObject.Find("Main Camera").camera.ScreenToWorldPoint( new Vector3(0, 0, varZ));
			gameObject.transform.position = newPosition4;
		}
	}
}
