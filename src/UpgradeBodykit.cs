using UnityEngine;

/*
 * The Bodykit button shows the level of its upgrade with the material of that level
 */
public class UpgradeBodykit : MonoBehaviour
{
	void Start()
	{
		setUpgradeBodykit();
	}
	
	public void setUpgradeBodykit()
	{
		renderer.material = GetComponent<MaterialTextura>().materialTextura[GameObject.Find("GeneralScript").GetComponent<GeneralScript>().caroserieUpgrade];
	}
}
