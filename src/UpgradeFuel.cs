using UnityEngine;

/*
 * The Fuel button shows the level of its upgrade with the material of that level
 */
public class UpgradeFuel : MonoBehaviour
{
	void Start()
	{
		setUpgradeFuel();
	}
	
	public void setUpgradeFuel()
	{
		renderer.material = GetComponent<MaterialTextura>().materialTextura[GameObject.Find("GeneralScript").GetComponent<GeneralScript>().combustibilUpgrade];
	}
}
