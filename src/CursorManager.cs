using UnityEngine;

/*
 * Shows the hand over a button and the normal cursor elsewhere
 */
public class CursorManager : MonoBehaviour
{
	private Texture2D hoverCursor;
	private Texture2D defaultCursor;
	private Texture2D currentCursor;
	
	void Awake()
	{
		hoverCursor = (Texture2D)Resources.Load("Hand");
		defaultCursor = (Texture2D)Resources.Load("Normal");
	}
	
	public void SetHoverCursor() { SetCursor(hoverCursor); }
	
	public void SetDefaultCursor() { SetCursor(defaultCursor); }
	
	//doar cand se schimba
	private void SetCursor(Texture2D cursor)
	{
		if(currentCursor != cursor)
		{
			currentCursor = cursor;
			Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);
		}
	}
}
