using UnityEngine;

/// <summary>
/// This is a trigger hazard. On contact with the Player tag, it pushes the player's rigidbody and
/// spawns an explosion prefab.
/// </summary>
public class Explosion : MonoBehaviour {
	
	//tipul de explozie
	public enum explosionType{
		Explosion_Fire=0,
		Explosion_Dirt=1
	};

	//daca s-a apasat pe buton
	bool isHit;
	//explozia se produce dupa trecere numarului de maxhits
	int realHits = 0;
	
	public int maxHits = 0; //daca sunt 3 maxhits, atunci explozia se va lansa de 4 ori
	
	public float carDamange = 0f;
	
	GeneralScript generalScript;
	ButtonsManager buttonsManager;
	
	public explosionType explosion;
	
	// Use this for initialization
	void Start () {
		realHits = maxHits;
		generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
		buttonsManager = GameObject.Find("GeneralScript").GetComponent<ButtonsManager>();
	}
	
	public void StartExplosion(){
		realHits--;

		if(realHits <= 0){
			// The prefab path comes from the enum name, for example "Explosions/Explosion_Fire".
			// Enum member names must match the files under Resources.
			GameObject loadEffect = Instantiate(Resources.Load("Explosions/" + explosion.ToString())) as GameObject;
			loadEffect.transform.position = gameObject.transform.position;
		}
	}
	
	void OnTriggerEnter(Collider other){
		//cand se pune in contact colliderul, se face explozia
		if(other.tag == "Player"){
			//setam colliderul ca fiind dezactivat dupa ce s-a f apasat prima data
			collider.enabled = false;
			
			// realHits is forced to 1, so the StartExplosion call below drops it to 0 and spawns
			// the effect on this first contact, whatever maxHits is.
			realHits = 1;
			
			//adaugam comportament de explozie
			if(other.name.Contains("Roata")){
				// A collider with "Roata" in its name sits three parents below the pushed
				// rigidbody. Any other player collider sits one parent below it.
				GeneralScript.soundManagerRef.AddFxSound("Explosion_01", false, 1.0f);
				// The sound is started and then stopped straight away when effects are muted.
				if(buttonsManager.stopFx == 1){
					GeneralScript.soundManagerRef.stopFxSounds();
				}
				
				// The force falls by 50000 per wheel level, from 550000 at 0 to 300000 at 5. A
				// rotiUpgrade outside 0..5 gets no push at all.
				if(generalScript.rotiUpgrade == 0){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(550000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 1){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(500000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 2){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(450000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 3){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(400000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 4){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(350000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 5){
					//adaugam forta de explozie
					other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(300000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
			}else{
				GeneralScript.soundManagerRef.AddFxSound("Explosion_01", false, 1.0f);
			
				if(buttonsManager.stopFx == 1){
					GeneralScript.soundManagerRef.stopFxSounds();
				}
				
				// This uses the same scale as the wheel branch, applied to the direct parent's
				// rigidbody.
				if(generalScript.rotiUpgrade == 0){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(550000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 1){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(500000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 2){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(450000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 3){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(400000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 4){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(350000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
				if(generalScript.rotiUpgrade == 5){
					//adaugam forta de explozie
					other.collider.transform.parent.rigidbody.AddExplosionForce(300000f, other.collider.gameObject.transform.position, 10f, 6.0f);
				}
			}
			
			
			
			//pornim funcia care efectueaza explozia de trecerea textwall-ului
			StartExplosion();
		}
	}
}
