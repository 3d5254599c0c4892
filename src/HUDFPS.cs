using UnityEngine;

public class HUDFPS : MonoBehaviour
{
		public float updateInterval = 0.5f;

		private float accum = 0; // FPS accumulated over the interval
		private int frames = 0; // Frames drawn over the interval
		private float timeleft; // Left time for current interval
		public static float fps = 0;
		public static string displayFPS;
	
		void Start ()
		{		
		    timeleft = updateInterval;
		}

		void Update ()
		{
				timeleft -= Time.deltaTime;
				// Adds each frame's instantaneous FPS, scaled by timeScale, so the result is the
				// mean of these over the interval. With timeScale at 0 it reads 0.
				accum += Time.timeScale / Time.deltaTime;
				frames++;

				// Interval ended - update FPS text and start new interval
				if (timeleft <= 0.0) {
						// display two fractional digits (f2 format)
						 fps = accum/frames;
                        
						// displayFPS stays null until the first interval ends.
						displayFPS  = string.Format ("{0:F2} FPS", fps);				 
						
						timeleft = updateInterval;
						accum = 0.0F;
						frames = 0;
				}
		}
	
		void OnGUI ()
		{
		}
}
