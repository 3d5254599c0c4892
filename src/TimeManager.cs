using UnityEngine;

/*
 * The fuel left, in seconds: it counts down in game time only while running and goes below 0 when it is out
 */
public class TimeManager : MonoBehaviour
{
	private float timpRamas;
	private bool ruleaza;
	
	void Update()
	{
		if(ruleaza)
		{
			timpRamas -= Time.deltaTime;
		}
	}
	
	public void StartTimer(float secunde)
	{
		timpRamas = secunde;
		ruleaza = true;
	}
	
	public void PauseTimer() { ruleaza = false; }
	
	public void ResumeTimer() { ruleaza = true; }
	
	public void StopTimer() { ruleaza = false; }
	
	public float GetFloatTime() { return timpRamas; }
}
