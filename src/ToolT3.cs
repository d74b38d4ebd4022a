/*
 * Drag-applied tool that hides each target it reaches and shows ToActiveOnUse objects; targets
 * with a HairLink set each linked hair Animator's Use to UseInt.
 */
using UnityEngine;

public class ToolT3 : Tool {

	public GameObject[] ToActiveOnUse;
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

		curTarget.SetActive(false);

		HairLink link = curTarget.GetComponent<HairLink>();
		if (link != null) {

			foreach (GameObject hair in link.Myhair) {
				hair.GetComponent<Animator> ().SetInteger ("Use", UseInt);
			}

			// Only HairLink targets are completed; others are hidden but stay in Targets.
			OnCurTargetDone ();

		}

		foreach (GameObject obj in ToActiveOnUse) { 

			obj.SetActive (true);
		}
	}

	public override void OnAllTargetsDone()
	{
		base.OnAllTargetsDone ();

		canPick = false;

		EnableNextTool ();
	}

  
}
