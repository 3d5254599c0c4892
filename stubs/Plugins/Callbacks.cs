// Helper for the SDK stand-ins: runs their callbacks on later frames, one step a frame, as the real SDKs answer.
using UnityEngine;
using System.Collections;

public class SdkCallbacks : MonoBehaviour {
	static SdkCallbacks runner;

	public static void Later(params System.Action[] steps) {
		if (!runner) {
			GameObject go = new GameObject("SdkCallbacks");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<SdkCallbacks>();
		}
		runner.StartCoroutine(Run(steps));
	}

	static IEnumerator Run(System.Action[] steps) {
		foreach (System.Action step in steps) {
			yield return null;
			step();
		}
	}
}
