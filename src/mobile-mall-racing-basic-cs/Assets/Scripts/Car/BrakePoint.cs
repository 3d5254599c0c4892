/*
 * Holds two speed values set in the Inspector; Start is empty.
 */
using UnityEngine;

public class BrakePoint : MonoBehaviour {

	public int speedCar;
	public int speedBot;

	void Start () {
	}
}
