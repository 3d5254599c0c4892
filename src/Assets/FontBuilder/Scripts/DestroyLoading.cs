using UnityEngine;

/// <summary>
/// The object destroys itself 3 s after Start, even if nothing else removes it.
/// </summary>
public class DestroyLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//distrugere obiect dupa trecerea celor 3 secunde
		Destroy(this.gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
