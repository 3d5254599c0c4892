// Stand-in for the Endless 2D Terrain plug-in: flat ground; as the terrain ahead of "MainCar" passes a sign's distance it raises the flags the game reads.
using UnityEngine;

namespace Endless2DTerrain {
	public class TerrainManager {
		public static int changeMaterial;
		public static bool genereazaSemn;
		public static bool genereazaSemnRecord;
	}

	public class PrefabManager {
		public Vector3 FindLocationAlongTerrain(float distance) {
			return new Vector3(distance, 0, 0);
		}
	}

	public class TerrainDisplayer : MonoBehaviour {
		public PrefabManager PrefabManager = new PrefabManager();
		// how far ahead of the car the terrain is generated
		public float ahead = 100f;
		GameObject car;
		bool recordRaised;

		void Update() {
			if (!car) car = GameObject.Find("MainCar");
			if (!car) return;
			float front = car.transform.position.x + ahead;
			int semn = LevelManager.currentSemn;
			if (!TerrainManager.genereazaSemn && semn < LevelManager.arrayDistanta.Length && front >= LevelManager.arrayDistanta[semn])
				TerrainManager.genereazaSemn = true;
			if (!recordRaised && front >= GeneralScript.bestRecordDistance)
				recordRaised = TerrainManager.genereazaSemnRecord = true;
		}
	}
}
