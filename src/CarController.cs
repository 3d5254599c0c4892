using UnityEngine;

/*
 * Drives the car's Rigidbody from the InputManager's values
 */
public class CarController : MonoBehaviour
{
	public static bool stopCar;
	public float life = 100;
	public float vitezaMaxima = 30f;
	public float acceleratie = 1f;
	public float inclinare = 200f;
	
	void Update()
	{
		int acc, brake;
		bool fire;
		float tiltAmount;
		InputManager.GetInputValues(out acc, out brake, out fire, out tiltAmount);
		if(stopCar)
		{
			acc = 0;
			brake = 1;
		}
		//viteza tinde spre cea dorita; frana opreste masina
		Vector3 viteza = rigidbody.velocity;
		viteza.x = Mathf.Lerp(viteza.x, acc * vitezaMaxima * (1 - brake), acceleratie * Time.deltaTime);
		rigidbody.velocity = viteza;
		transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z - tiltAmount * inclinare * Time.deltaTime);
	}
}
