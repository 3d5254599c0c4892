/*
 * Holds the title-screen camera at a fixed angle beside the car. The target is not set in the
 * Inspector. takeTarget finds "MainCar" one second after Start and after each OnEnable, and
 * LateUpdate does nothing until then. On the first activation both OnEnable and Start run, so two
 * delayed lookups are queued. Each frame the camera goes to a point offset from the car with a
 * damped height, using a fixed rotation instead of LookAt, and a default-layer raycast pulls it in
 * if something blocks the view.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]
public class SmoothFollowTitle : MonoBehaviour {
	public Transform target;
	
	LevelManager levelManager;
	GeneralScript generalScript;
	
	float tempPosition;
	
	Transform finish;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	float[] zPosition = new float[] {0f, 1.2f, 2.6f, 0.3f, 22f, -205f, 203.5f, -15f, 90.7f, -41.2f, 48.5f, 1.2f, -1.45f};
	
	// Use this for initialization
	void Start () {
		// The 1-second delay gives the car time to appear before GameObject.Find looks it up.
		Invoke ("takeTarget", 1f);
		generalScript = GameObject.Find ("GeneralScript").GetComponent ("GeneralScript") as GeneralScript;
	}
	void OnEnable(){
		
		// Re-enabling the camera looks up the car again, so a recreated car is picked up.
		Invoke ("takeTarget", 1f);
		generalScript = GameObject.Find ("GeneralScript").GetComponent ("GeneralScript") as GeneralScript;
	}
	void takeTarget(){
		target = GameObject.Find("MainCar").transform;
	}
	
	void LateUpdate () {
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		
		Quaternion currentRotation = Quaternion.Euler(0, -35, 0);
		// Starts 3 units to the right of the car's x, then backs off distance units along a
		// forward direction yawed -35 degrees.
		transform.position = new Vector3(target.position.x + 3f , target.position.y, target.position.z) ;
		transform.position -= currentRotation * Vector3.forward * distance;				
		
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		// The fixed orientation means the car is kept in frame only by the offset above.
		transform.rotation = Quaternion.Euler(8, -25, 0);
		
		// The ray runs from the car toward a point 1.5 units left of the camera, limited to the
		// car-to-camera distance. A default-layer hit moves the camera's x and z to the hit point.
		Ray ray = new Ray(target.position, new Vector3(transform.position.x - 1.5f, transform.position.y, transform.position.z ) - target.position);
		float targetSphere = Vector3.Distance(target.position, transform.position);
		Debug.DrawLine(ray.origin, new Vector3(transform.position.x - 1.0f, transform.position.y, transform.position.z ) , Color.blue);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit ,targetSphere, 1 << 0)) // Only hit the default layer
		{   
			transform.position = new Vector3(hit.point.x, currentHeight  , hit.point.z) ;
		}	
	}
}
