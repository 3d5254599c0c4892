using UnityEngine;

/*
 * The Engine button shows the level of its upgrade with the material of that level
 */
public class UpgradeEngine : MonoBehaviour
{
	void Start()
	{
		setUpgradeMotor();
	}
	
	public void setUpgradeMotor()
	{
		renderer.material = GetComponent<MaterialTextura>().materialTextura[GameObject.Find("GeneralScript").GetComponent<GeneralScript>().motorUpgrade];
	}
}
