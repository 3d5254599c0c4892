using UnityEngine;

/*
 * The Wheels button shows the level of its upgrade with the material of that level
 */
public class UpgradeWheels : MonoBehaviour
{
	void Start()
	{
		setUpgradeWheels();
	}
	
	public void setUpgradeWheels()
	{
		renderer.material = GetComponent<MaterialTextura>().materialTextura[GameObject.Find("GeneralScript").GetComponent<GeneralScript>().rotiUpgrade];
	}
}
