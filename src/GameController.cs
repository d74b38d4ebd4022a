/*
 * Drives the game's step sequence. NextState advances CurStateIndex, shows only the matching step
 * button and then runs per-step setup. LastState and GameOverState switch configured object groups
 * on or off and set animator flags. Start looks up two ad controllers by object name, so objects
 * named "Admob_start" and "Admob_end" must exist before StateProperty or GameOverState runs. The
 * picked colors, progress bar and current tool are public state that the hair and painting scripts
 * read.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	public RefDirect refDirect;

	public int CurStateIndex;
	public GameObject[] stateBtns;
	public GameObject[] ToolState1;
	public GameObject[] ToolState1CantPick;
	public GameObject[] ResetState3;

	public Color PickedColor1, PickedColor2;
	public ColorTool colorToolL ;

	public bool IsLastProgressEnabled;
	public int TotalLeft;
	public int TotalRight;
	public int totalPixlest;

	public Slider Progressbar;
	public GameObject DressUpPanel;
	public GameObject[] ObjToDeactive;
	public GameObject[] ObjToAactive;

	public Animator Transition;
	public Animator CharacterAnim;
	public GameObject[] GameOverDeactive;
	public GameObject[] GameOverActive;

	private AdModController admob_end;
	private AdModController admob_start;

	public GameObject curTool;
	public GameObject[] StateTool;
	public GameObject ArrowOnstate3;

	// Use this for initialization
	void Start () {
		admob_end
			= GameObject.Find ("Admob_end").GetComponent<AdModController> ();
		admob_start
			= GameObject.Find ("Admob_start").GetComponent<AdModController> ();
	}

	public void GameOverState () {
		refDirect.TryShowRefButtons ();
		foreach (GameObject g in GameOverDeactive) {
			g.SetActive (false);
		}

		foreach (GameObject g in GameOverActive) {
			g.SetActive (true);
		}
		Transition.SetBool ("GameOver", true);
		CharacterAnim.SetBool ("Scale", false);

		admob_end.TryLoadAndShow ();
	}

	public void NextState() {
		CurStateIndex++;
		foreach (GameObject g in stateBtns) {
			g.SetActive (false);
		}
		// Every step button is hidden first so that only the one at the new index stays visible,
		// and the array needs an entry for each index NextState reaches.
		stateBtns [CurStateIndex].SetActive (true);	
		StateProperty ();
	}

	public void LastState () {
		DressUpPanel.SetActive (true);
		Progressbar.gameObject.SetActive (false);
		foreach (GameObject g in ObjToDeactive) {
			g.SetActive (false);
		}
		foreach (GameObject g in ObjToAactive) {
			g.SetActive (true);
		}
		Transition.SetBool ("Trans", true);
	}

	void StateProperty () {
		switch (CurStateIndex) {
		// Step 2 makes the ToolState1 tools pickable with their halo on, locks the
		// ToolState1CantPick tools and shows the start ad.
		case 2:
			foreach (GameObject t in ToolState1) {
				t.GetComponent<Tool> ().canPick = true;
				t.GetComponent<ToolT5> ().EnableHalo ();
			}
			admob_start.TryLoadAndShow ();
			foreach (GameObject t in ToolState1CantPick) {
				t.GetComponent<Tool> ().canPick = false;
			}
			break;
		case 3:
			StateTool [0].SetActive (false);
			StateTool [1].SetActive (true);
			ArrowOnstate3.SetActive (true);
			Transition.SetBool ("Trans", true);
			break;
		}
	}

	public void Reset() {
		if (CurStateIndex == 2) {
			foreach (GameObject h in ResetState3) {
				h.GetComponent<HairManager> ().ResetHair ();
			}
		}
	}
}
