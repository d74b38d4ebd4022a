/*
 * Drag-applied tool that sets Use to UseInt on each reached target's Animator and toggles both
 * on-use object lists; only targets with an Animator count as done, and finishing all advances the
 * GameController state.
 */
using UnityEngine;

public class ToolT4 : Tool {

	public GameObject[] ToActiveOnUse;
	public GameObject[] ToDeActiveOnUse;
	public int UseInt;

	public override void OnDrag()
	{
		base.OnDrag ();

		if (IsInUseRadius ()) {
			UseTool ();
		}
	}

	public override void UseTool()
	{

	
		base.UseTool ();
		Animator curAnim = curTarget.GetComponent<Animator> ();
		if (curAnim != null) {
			curAnim.SetInteger ("Use", UseInt);
			OnCurTargetDone ();
		}

		foreach (GameObject obj in ToActiveOnUse) { 

			obj.SetActive (true);
		}

		foreach (GameObject obj in ToDeActiveOnUse) { 

			obj.SetActive (false);
		}
	}

	public override void OnAllTargetsDone()
	{
		base.OnAllTargetsDone ();

		canPick = false;
		controller.NextState ();
	}

}
