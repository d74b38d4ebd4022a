/*
 * Holds a list of hair objects assigned in the inspector.
 */
using UnityEngine;

public class HairLink : MonoBehaviour {
	public GameObject[] Myhair;
}
