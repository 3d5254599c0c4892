/*
 * Every frame, pins this object to the top-right screen corner, 0.4 units in front of the camera.
 */
using UnityEngine;

public class ArrangeRightSound : MonoBehaviour {

	void Update () {
		Vector3 newPosition = GameObject.Find("Main Camera").camera.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, 0.4f));
		gameObject.transform.position = newPosition;
	}
}
