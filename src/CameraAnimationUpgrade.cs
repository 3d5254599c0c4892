using System.Collections;
using UnityEngine;

/*
 * After a purchase the camera turns back to its first rotation, then the car and the upgrade buttons show the new part
 */
public class CameraAnimationUpgrade : MonoBehaviour
{
	[HideInInspector]
	public bool cameraInAnimation = false;
	private Vector3 rotatieInitiala;
	
	void Start()
	{
		rotatieInitiala = transform.eulerAngles;
		GameObject.Find("GeneralScript").GetComponent<ButtonsManager>().setCamera(GameObject.Find("Main Camera"));
	}
	
	public void setCameraDefaultRotation(string parte)
	{
		cameraInAnimation = true;
		GetComponent<CameraRotate>().enabled = false;
		Hashtable tween = new Hashtable();
		tween.Add("x", rotatieInitiala.x);
		tween.Add("y", rotatieInitiala.y);
		tween.Add("z", rotatieInitiala.z);
		tween.Add("time", 0.5f);
		tween.Add("oncomplete", "CameraAnimationComplete");
		iTween.RotateTo(gameObject, tween);
	}
	
	private void CameraAnimationComplete()
	{
		GameObject.Find("Masina").GetComponent<EnableDisableParts>().EnableDisable();
		GameObject.Find("GeneralScript").GetComponent<ButtonsManager>().SetUpgrades();
		GetComponent<CameraRotate>().enabled = true;
		cameraInAnimation = false;
	}
}
