using UnityEngine;

public class LoadingAnimation : MonoBehaviour {

	private GameObject parteaStanga;
	// Use this for initialization
	void Start () {
		parteaStanga=GameObject.Find("stanga");
		// Moves "stanga" with a linear 0.6 s tween; LoadingAnimationComplete is named for
		// completion.
		GameObject.Find("GeneralScript").GetComponent<CustomTween>().CustomTweenType("MoveTo", parteaStanga, 0,0f,0f,0.6f,iTween.EaseType.linear.ToString(),true, "LoadingAnimationComplete", 0f, string.Empty);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
