/*
 * Swings the camera to and fro around the object named "target" at 10 degrees a second, aiming at
 * it each frame; Start also resets Time.timeScale to 1.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
	public Transform target;
	private bool stanga = true;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale =1;
		target = GameObject.Find("target").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Yaw climbs through 0 until it reaches 30, then falls back through 0 until it is 345 or
		// less, so the camera sweeps between about 345 and 30.
		if(stanga)
		{
		  if(transform.eulerAngles.y < 30)
		  {
			transform.RotateAround(target.position, Vector3.up, 10 * Time.deltaTime);
		  }
		  else
		  {
			
		     if(transform.eulerAngles.y < 360 && transform.eulerAngles.y >=335)
		     {
		      transform.RotateAround(target.position, Vector3.up, 10 * Time.deltaTime);
			 }
		     else
		     {
		       stanga = false;
			 }
		   }
		}
		else
		{
			if(transform.eulerAngles.y > 345)
		  {
			transform.RotateAround(target.position, -Vector3.up, 10 * Time.deltaTime);
		  }
		  else
		  {
			
		     if(transform.eulerAngles.y >=0 && transform.eulerAngles.y < 40)
		     {
		      transform.RotateAround(target.position, -Vector3.up, 10 * Time.deltaTime);
			 }
		     else
		     {
		       stanga = true;
			 }
		   }	
		}
		transform.LookAt(target);
	}
}
