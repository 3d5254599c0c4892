using UnityEngine;

public class ExplosionBlast : MonoBehaviour {
	
	public int force = 3;
	public int radius = 10;
	
	// Use this for initialization
	void Start () {
		
		//activati toate partile componente ale exploziei (foc,lumina, bubbles, etc)
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(true);
		}
		
		//apasarea
		Vector3 explosionPos = transform.position;
       	// Every rigidbody within radius gets the force with upward modifier 6. The default force
       	// of 3 is tiny next to the 300000+ used in Explosion.
       	Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders) {
            if (hit.rigidbody)
            	//force, position, radius, upwardsModifier
                hit.rigidbody.AddExplosionForce(force, explosionPos, radius, 6f);
        }
        
        // The blast object removes itself 2 s after spawning.
        Destroy(gameObject,2f);
		
	}
}
