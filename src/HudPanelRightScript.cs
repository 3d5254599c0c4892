/*
 * Pins this object to a chosen screen corner. Start measures the object's rendered size in pixels
 * and computes a screen point for the panel's centre, inset by distLatime and distInaltime from
 * the corner selected in positions. That point is converted to world space and then into the
 * camera's local space. The result is assigned to localPosition, so it lands correctly when the
 * object's parent is the Main Camera.
 */
using UnityEngine;

public class HudPanelRightScript : MonoBehaviour {
	
	private Vector3 initPos;
	private float screenWidth;
	private Vector3 newPos;
	private Rect panelSize;
	private Vector2 panel2DPos;
	private GameObject panelBack;
	public float distLatime;
	public float distInaltime;
	private GameObject cameraRef;
	public enum Pozitii {SusDreapta,SusStanga,JosDreapta,JosStanga};
	public Pozitii positions;
	// Use this for initialization
	void Start ()
	{	
		cameraRef = GameObject.Find("Main Camera");				
		screenWidth = Screen.width;
		
		newPos = cameraRef.camera.WorldToScreenPoint(transform.position);
		
		// The pixel rectangle is scaled by localScale.x on both axes.
		panelSize = GUIRectWithObject(transform.gameObject);			
		panelSize.width *= transform.localScale.x;
		panelSize.height *= transform.localScale.x;
		
		switch(positions.ToString())
		{
			case "SusDreapta":
			{
				// Screen y grows upward, so this case places the panel at the top right. With a
				// 1280x720 screen, distLatime 20, distInaltime 10 and a 200x100 panel, the centre
				// is (1280-20-100, 720-10-50) = (1160, 660).
				panel2DPos = new Vector2(Screen.width-distLatime-panelSize.width/2, Screen.height-distInaltime-panelSize.height/2);
				
			}
			break;
			case "SusStanga":
			{
				panel2DPos = new Vector2(distLatime+panelSize.width/2, Screen.height-distInaltime-panelSize.height/2);
				
			}
			break;
			case "JosDreapta":
			{
				// Bottom-right case; the y value is measured from the bottom edge.
				panel2DPos = new Vector2(screenWidth-distLatime-panelSize.width/2, distInaltime+panelSize.height/2);
				
			}
			break;
			case "JosStanga":
			{
				panel2DPos = new Vector2(distLatime+panelSize.width/2, distInaltime+panelSize.height/2);
				
			}
			break;			
			default:
			break;
		}
		// The local z is passed as the distance from the camera, so the panel keeps its current
		// depth.
		newPos = new Vector3(panel2DPos.x, panel2DPos.y, transform.localPosition.z);
		newPos = cameraRef.camera.ScreenToWorldPoint(newPos);
		newPos = cameraRef.camera.transform.InverseTransformPoint(newPos);
		
		transform.localPosition= newPos;			
		
	}
	
	/// <summary>
	/// Projects the eight corners of the renderer's world bounds to screen space and returns the
	/// smallest pixel rectangle that encloses them all.
	/// </summary>
	Rect GUIRectWithObject ( GameObject go ) {
 		Vector3 cen = go.transform.renderer.bounds.center;
  		Vector3 ext = go.transform.renderer.bounds.extents;
  		Vector2[] extentPoints = new Vector2[8]
  		{
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y-ext.y, cen.z-ext.z)),  
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y-ext.y, cen.z-ext.z)),
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y-ext.y, cen.z+ext.z)),
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y-ext.y, cen.z+ext.z)),
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y+ext.y, cen.z-ext.z)),  
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y+ext.y, cen.z-ext.z)),
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y+ext.y, cen.z+ext.z)),
      		(Vector2)cameraRef.camera.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y+ext.y, cen.z+ext.z))
  		};
  		
  		// Both min and max start at the first corner, so the loop only needs to widen them.
  		Vector2 min = extentPoints[0];
  		Vector2 max = extentPoints[0];
  		foreach (Vector2 v in extentPoints)
  		{
			min = Vector2.Min(min, v);
			max = Vector2.Max(max, v);
  		}
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
	
	void Update ()
	{
	 }
}
