using UnityEngine;

/// <summary>
/// Holds the referral buttons shown at game over.
/// </summary>
public class RefDirect : MonoBehaviour {

	public GameObject[] RefButtons;

	public void TryShowRefButtons () {
		foreach (GameObject b in RefButtons) {
			b.SetActive (true);
		}
	}
}
