/*
 * Click-driven steps: each click on an enabled object acts by its Type, advancing its Animator's
 * Use integer or showing a book, and some types enable NextTool.
 */
using UnityEngine;

public class Step2Cont : MonoBehaviour {

	public bool CanUse;
	public GameObject book;
	public GameObject arrow;
	public Animator anim;
	public Step2Cont NextTool;
	public int Type;

	bool WasPick;
	int pickIndex=1;
	void OnMouseUp()
	{
		if (CanUse) {
			// Type 0 fires once, showing the book and enabling NextTool and its arrow.
			if (Type == 0 && !WasPick) {

				book.SetActive (true);
				arrow.SetActive (false);
				WasPick = true;

				NextTool.CanUse = true;

				if (NextTool.arrow != null)
					NextTool.arrow.SetActive (true);

			} else if (Type == 1 && pickIndex < 3) {

				// Type 1 sets Use to 1, then 2; later clicks do nothing.
				anim.SetInteger ("Use", pickIndex);
				arrow.SetActive (false);
				pickIndex ++;
			
			} else if (Type == 2 && anim.GetInteger ("Use")<3) {

				anim.SetInteger ("Use",3);
				arrow.SetActive (false);

				NextTool.CanUse = true;
			} else if (Type == 3 && anim.GetInteger ("Use")<4) {

				anim.SetInteger ("Use",4);
				arrow.SetActive (false);
			}
			else if (Type == 4) {

				// Type 4 sets Use to 5, then 6, then disables itself once pickIndex reaches 3.
				anim.SetInteger ("Use",pickIndex+4);
				pickIndex ++;
				if (pickIndex == 3)
					CanUse = false;
			}
		}
	}
}
