/*
 * Holds an inspector-assigned array of materials on a scene object.
 */
using UnityEngine;

[System.Serializable]
public class MaterialTextura : MonoBehaviour {

	public Material[] materialTextura;

}
