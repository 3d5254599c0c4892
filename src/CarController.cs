using UnityEngine;

/*
 * Drives the car's Rigidbody from the InputManager's values; gravity brings it back to the flat ground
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
		//gravitatia aduce masina inapoi pe terenul plat (y = 0) dupa o explozie
		if(transform.position.y > 0)
		{
			viteza.y -= 9.81f * Time.deltaTime;
		}
		else if(viteza.y < 0)
		{
			viteza.y = 0;
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		}
		rigidbody.velocity = viteza;
		transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z - tiltAmount * inclinare * Time.deltaTime);
	}
}
